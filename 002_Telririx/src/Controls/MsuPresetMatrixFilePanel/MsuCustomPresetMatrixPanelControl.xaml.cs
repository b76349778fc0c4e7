/*
 * Manages a store button and 32 preset buttons for colour-matrix files on the camera chosen by the
 * msu object. Initialize gathers the preset buttons into sbtn, disables every button and binds the
 * camera number. Camera changes pass through a 10 ms timer to SetCameraNo. SetCameraNo removes the
 * previous camera's bindings and, for a selected camera, binds each button's style and enabled
 * state to that camera's entry in m_cna.CnaValueArray, and each preset button's visibility as
 * well. The store button calls SetPresetMatrixStoreOn. A preset press sends its 1-based number
 * only while that camera's PresetMatrixfileStore flag is true, then calls SetPresetMatrixStoreOn.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Controls;
using Telririx.Msupc1;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuResources;
using System.Windows.Threading;


#region コメント

/*
 * モジュール名		: MsuCustomPresetMatrixPanelControl.xaml.cs
 * 処理概要		: MSUプリセットマトリスファイルコントロールのコードビハインド
 */

#endregion

namespace Telririx.Controls.MsuPresetMatrixFilePanel
{
    public partial class MsuCustomPresetMatrixPanelControl : UserControl, ICommandPanel
    {
        private Cnalib m_cna;
        private object m_msu;
        private DispatcherTimer m_cameraChangeTimer;
        /// <summary>
        /// Index i holds buttonPresetMatrix(i+1); SetCameraNo and SendPresetMatrix derive converter
        /// parameters and the preset number from this index.
        /// </summary>
        private CustomButton[] sbtn = new CustomButton[32];
        
        public MsuCustomPresetMatrixPanelControl()
        {
            InitializeComponent();
        }

        #region ICommandPanel 実装

        public void Initialize(Cnalib cna, object msu)
        {
            m_cna = cna;
            m_msu = msu;

            //******************************************
            //**プリセットボタン一括管理用データの初期化
            //******************************************
            sbtn[0] = buttonPresetMatrix1;
            // The order of these assignments fixes the preset numbers: the button at index 4 is
            // sent as preset 5, so swapping two entries swaps the files those buttons act on.
            sbtn[1] = buttonPresetMatrix2;
            sbtn[2] = buttonPresetMatrix3;
            sbtn[3] = buttonPresetMatrix4;
            sbtn[4] = buttonPresetMatrix5;
            sbtn[5] = buttonPresetMatrix6;
            sbtn[6] = buttonPresetMatrix7;
            sbtn[7] = buttonPresetMatrix8;
            sbtn[8] = buttonPresetMatrix9;
            sbtn[9] = buttonPresetMatrix10;
            sbtn[10] = buttonPresetMatrix11;
            sbtn[11] = buttonPresetMatrix12;
            sbtn[12] = buttonPresetMatrix13;
            sbtn[13] = buttonPresetMatrix14;
            sbtn[14] = buttonPresetMatrix15;
            sbtn[15] = buttonPresetMatrix16;
            sbtn[16] = buttonPresetMatrix17;
            sbtn[17] = buttonPresetMatrix18;
            sbtn[18] = buttonPresetMatrix19;
            sbtn[19] = buttonPresetMatrix20;
            sbtn[20] = buttonPresetMatrix21;
            sbtn[21] = buttonPresetMatrix22;
            sbtn[22] = buttonPresetMatrix23;
            sbtn[23] = buttonPresetMatrix24;
            sbtn[24] = buttonPresetMatrix25;
            sbtn[25] = buttonPresetMatrix26;
            sbtn[26] = buttonPresetMatrix27;
            sbtn[27] = buttonPresetMatrix28;
            sbtn[28] = buttonPresetMatrix29;
            sbtn[29] = buttonPresetMatrix30;
            sbtn[30] = buttonPresetMatrix31;
            sbtn[31] = buttonPresetMatrix32;
            
            //*************************************************************
            //** カメラ切替ボタン押下のタイマ
            //*************************************************************
            m_cameraChangeTimer = new DispatcherTimer();
            // The timer exists before the binding below is set, because that binding can raise
            // OnCameraNoChanged straight away and the callback starts this timer.
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);//イベント作成
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            var binding = new Binding("MsuCameraNo");
            binding.Source = m_msu;
            binding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, binding);

            // ボタン無効化
            buttonMatrixStore.IsEnabled = false;

            // Every entry is dereferenced here, so all 32 slots must be filled above or this loop
            // throws a NullReferenceException.
            foreach (var btn in sbtn)
            {
                btn.IsEnabled = false;
            }
        }

        public Cnalib GetCna()
        {
            return m_cna;
        }


        public string GetPanelName()
        {
            return "Matrix File";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_CUSTOM_PRESET_MATRIX;
        }

        public int GetCameraNo()
        {
            // Returns the number last applied by SetCameraNo, which can lag the bound property
            // until the pending tick has run; -1 means no camera is selected.
            return m_cameraNo;
        }
        #endregion ICommandPanel 実装

        #region serect

        /// <summary>
        /// The default is -1, so a bound value of -1 raises no callback and every button stays
        /// disabled as Initialize left it.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuCustomPresetMatrixPanelControl),
            new PropertyMetadata(-1, OnCameraNoChanged));

        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuCustomPresetMatrixPanelControl control = (MsuCustomPresetMatrixPanelControl)obj;
            int cam = (int)obj.GetValue(CameraNoProperty);

            // Tag is overwritten on each change, so several changes before the tick collapse into
            // the last one.
            control.m_cameraChangeTimer.Tag = cam;
            control.m_cameraChangeTimer.Start();
        }

        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            var t = sender as DispatcherTimer;

            // Stopping the timer first makes the tick run once per pending change instead of
            // repeating every 10 ms.
            t.Stop();

            int cam = (int)t.Tag;
            SetCameraNo(cam);
        }

        private int m_cameraNo = -1;
        private void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            #region カメラ無し関係のバインド情報を解除
            // Style and enabled-state bindings from the previous camera are removed before new
            // ones are made; with a negative camera number nothing is bound again.
            if (BindingOperations.IsDataBound(this.buttonMatrixStore, StyleProperty))
            {
                BindingOperations.ClearBinding(this.buttonMatrixStore, StyleProperty);
            }

            if (BindingOperations.IsDataBound(this.buttonMatrixStore, IsEnabledProperty))
            {
                BindingOperations.ClearBinding(this.buttonMatrixStore, IsEnabledProperty);
            }

            for(int i = 0; i < sbtn.Length; i++)
            {
                    if (BindingOperations.IsDataBound(this.sbtn[i], StyleProperty))
                    {
                        BindingOperations.ClearBinding(this.sbtn[i], StyleProperty);
                    }
                    if (BindingOperations.IsDataBound(this.sbtn[i], IsEnabledProperty))
                    {
                        BindingOperations.ClearBinding(this.sbtn[i], IsEnabledProperty);
                    }
            }
            #endregion

            #region カメラ選択時のバインド情報を更新
            if (m_cameraNo >= 0)
            {
                // The store button's style follows the camera's PresetMatrixfileStore value
                // through BoolToRedCustomButtonStyleConverter.
                var binding = new Binding("PresetMatrixfileStore");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new BoolToRedCustomButtonStyleConverter();
                BindingOperations.SetBinding(this.buttonMatrixStore, StyleProperty, binding);

                var mbinding = new MultiBinding();
                // The store button is enabled from six values in this order: the five status
                // values added by AddBindingCollection, then PresetMatrixfileCount.
                AddBindingCollection(mbinding.Bindings, "PresetMatrixfileCount");
                mbinding.Converter = new EnableMultiValueConverter();
                mbinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.buttonMatrixStore, IsEnabledProperty, mbinding);


                for (int i = 0; i < sbtn.Length; i++)
                {
                    var binding2 = new Binding("MatrixPresetMatrix");
                    binding2.Source = m_cna.CnaValueArray[m_cameraNo];
                    binding2.Mode = BindingMode.OneWay;
                    binding2.Converter = new CnaByteValueToBlueCustomButtonStyleConverter();
                    // The parameter runs from 32 for index 0 to 63 for index 31 and is passed
                    // along with MatrixPresetMatrix to choose each button's style.
                    binding2.ConverterParameter = i + 32;
                    BindingOperations.SetBinding((Control)this.sbtn[i], StyleProperty, binding2);

                    var binding3 = new Binding("PresetMatrixfileCount");
                    binding3.Source = m_cna.CnaValueArray[m_cameraNo];
                    binding3.Mode = BindingMode.OneWay;
                    binding3.Converter = new PresetMatrixBtnVisibilityConverter();
                    // One-based, so buttonPresetMatrix1 gets 1 and buttonPresetMatrix32 gets 32;
                    // PresetMatrixBtnVisibilityConverter receives it together with
                    // PresetMatrixfileCount to set the button's visibility.
                    binding3.ConverterParameter = i + 1;
                    BindingOperations.SetBinding((Control)this.sbtn[i], VisibilityProperty, binding3);

                    // Seven values in this order: the five status values, then
                    // PresetMatrixfileCount, then PresetMatrixfileStore, all passed to
                    // EnableMultiValueConverterEx.
                    var mbinding2 = new MultiBinding();
                    AddBindingCollection(mbinding2.Bindings, "PresetMatrixfileCount");
                    mbinding2.Bindings.Add(new Binding("PresetMatrixfileStore") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                    mbinding2.Converter = new EnableMultiValueConverterEx();
                    mbinding2.Mode = BindingMode.OneWay;
                    BindingOperations.SetBinding((Control)this.sbtn[i], IsEnabledProperty, mbinding2);
                }
            }
            #endregion
        }

        /// <summary>
        /// 連携処理用ボタン活性処理バインディング
        /// </summary>
        /// <param name="bindings"></param>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            // Adds nothing when no camera is selected. The five status bindings always come first
            // and the optional property comes last, because the converters read values by
            // position.
            if (m_cameraNo >= 0)
            {
                bindings.Add(new Binding("Connect") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                bindings.Add(new Binding("CameraPower") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                bindings.Add(new Binding("ReservePanelActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                bindings.Add(new Binding("Parallel") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                bindings.Add(new Binding("ReserveIrisMbActive") { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                // A null or empty name adds no sixth binding, which leaves five values.
                if (!String.IsNullOrEmpty(propertyName))
                {
                    bindings.Add(new Binding(propertyName) { Source = m_cna.CnaValueArray[m_cameraNo], Mode = BindingMode.OneWay });
                }
            }
        }


        #endregion

        private void buttonMatrixStore_Click(object sender, RoutedEventArgs e)
        {
            // Both store handlers lead to SendStore; the application-wide ButtonTrigger lets only
            // one of them act on each press.
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            { 
                SendStore();
            }
        }
        private void buttonMatrixStore_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendStore();
            }
        }    
         
        private void SendStore()
        {
            // No camera or state check is made before this call.
            m_cna.SetPresetMatrixStoreOn();
        }

        private void buttonMatrixNo_Click(object sender, RoutedEventArgs e)
        {
            // The sender is cast to CustomButton, so these handlers must be attached only to
            // CustomButton instances; ButtonTrigger again lets only one handler act per press.
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Click)
            { 
                SendPresetMatrix((CustomButton)sender);
            }
        }

        private void buttonMatrixNo_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((App)Application.Current).ButtonTrigger == App.ButtonExecType.Down)
            {
                SendPresetMatrix((CustomButton)sender);
            }
        }

        private void SendPresetMatrix(CustomButton ctrl)
        {

            // Stays -1 when the sender is not one of the 32 array entries; otherwise it becomes
            // the index plus one, so buttonPresetMatrix5 at index 4 gives 5.
            int btnIndex = -1;
            for(int i = 0; i < sbtn.Length; i++)
            {
                if(ctrl == sbtn[i])
                {
                    btnIndex = i + 1;
                    break;
                }
            }

            // A preset press acts only when a camera is selected and its PresetMatrixfileStore
            // value is true; otherwise nothing is sent.
            if (m_cameraNo >= 0 && m_cna.CnaValueArray[m_cameraNo].PresetMatrixfileStore == true)
            {
                // The preset number is sent as a byte with m_cna.AllOn as the first argument, and
                // SetPresetMatrixStoreOn is called after this send.
                m_cna.SendPresetMatrixStoreCom(m_cna.AllOn, (byte)btnIndex, false);
                m_cna.SetPresetMatrixStoreOn();
            }
        }
    }
}
