/*
 * Hosts nine analog item controls for one camera's SD detail settings and ties them to that
 * camera's entry in m_cna.CnaValueArray. Initialize must run first: it stores the Cna and m_msu
 * objects, creates a short dispatcher timer and binds m_msu's MsuCameraNo to this control's
 * camera-number property. Each change of that property is parked in the timer's Tag and applied on
 * the next tick by SetCameraNo. SetCameraNo drops every old binding and, for a non-negative
 * number, binds each item's text to one camera value and its Enable to a multibinding of status
 * flags plus that value. The per-item Rel, Abs and Clear methods send commands through m_cna, and
 * ClearPanel sends all nine clears after a confirmation.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.CommonControls;
using Telririx.Common.CommandPanelIF;
using Telririx.Controls.MsuAnalogItem;

namespace Telririx.Controls.MsuSDDetailPanel
{
    /// <summary>
    /// MsuSDDetailPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSDDetailPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Registered under the name "MsuCameraNo", not "CameraNo", and defaults to -1, so a panel
        /// with no binding yet has no camera. OnCameraNoChanged runs only when the bound value
        /// actually differs from the current one.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty =
            DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuSDDetailPanelControl),
                new PropertyMetadata(-1, new PropertyChangedCallback(OnCameraNoChanged)));
        
        /// <summary>
        /// Camera number the current bindings were built for; -1 means none. It is set only in
        /// SetCameraNo, after the timer has fired, so it can briefly lag behind CameraNoProperty.
        /// </summary>
        private int m_cameraNo = -1;

        private Cnalib m_cna;
        private object m_msu;
        /// <summary>
        /// Created in Initialize; OnCameraNoChanged uses it without a null check.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer;

        public MsuSDDetailPanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called once before the panel is used, because the timer, m_cna and the camera
        /// binding are all set up here and nothing else creates them.
        /// </summary>
        public void Initialize(Cnalib cna, Object msu)
        {
            m_cna = cna;
            m_msu = msu;

            // 操作盤切替え時のタイマー
            m_cameraChangeTimer = new DispatcherTimer();
            // The timer is created before the binding below is set, because setting that binding
            // can raise OnCameraNoChanged at once, and that callback needs the timer.
            m_cameraChangeTimer.Tick += new EventHandler(CameraChangeTimer_Tick);
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // オペレーションキーとのバインド（カメラNoをバインドする）
            Binding binding = new Binding("MsuCameraNo");
            // The binding source is the object passed in as msu, so that object must expose a
            // MsuCameraNo property whose value can be cast to int.
            binding.Source = m_msu;
            binding.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, binding);

            // All nine items start disabled; they stay that way until SetCameraNo attaches Enable
            // multibindings for a non-negative camera number.
            Level.Enable = false;
            Limiter.Enable = false;
            Crispening.Enable = false;
            LevelDep.Enable = false;
            HVRatio.Enable = false;
            Frequency.Enable = false;
            DetailComb.Enable = false;
            WLimiter.Enable = false;
            BLimiter.Enable = false;
        }

        /// <summary>
        /// Cnaインスタンス取得
        /// </summary>
        /// <returns>Cnaインスタンス</returns>
        public Cnalib GetCna()
        {
            // Returns the same Cnalib passed to Initialize, or null if Initialize has not run.
            return m_cna;
        }

        /// <summary>
        /// パネル名取得
        /// </summary>
        /// <returns>パネル名</returns>
        public string GetPanelName()
        {
            // Fixed display name for this panel; no resource lookup is made.
            return "SD Detail";
        }

        /// <summary>
        /// パネルID取得
        /// </summary>
        /// <returns>パネルID</returns>
        public PanelId GetPanelId()
        {
            // Fixed identifier for this panel type.
            return PanelId.PI_SD_DETAIL;
        }

        /// <summary>
        /// カメラ番号取得
        /// </summary>
        public int GetCameraNo()
        {
            // Returns the number last applied by SetCameraNo, not the latest bound value still
            // waiting in the timer.
            return m_cameraNo;
        }

        #region DepandecyProperty

        /// <summary>
        /// Runs on every change of MsuCameraNo. Rebinding is not done here; the new number is put
        /// in the timer's Tag and applied on a later dispatcher tick.
        /// </summary>
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuSDDetailPanelControl ctrl = (MsuSDDetailPanelControl)obj;
            int value = (int)obj.GetValue(CameraNoProperty);
            // Tag is overwritten on each change, so if several changes arrive before the tick,
            // only the last number is applied.
            ctrl.m_cameraChangeTimer.Tag = value;
            ctrl.m_cameraChangeTimer.Start();
        }

        #endregion

        /// <summary>
        /// Applies the camera number saved by OnCameraNoChanged.
        /// </summary>
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            // Stopped first so the timer fires once for each Start rather than every 10 ms.
            timer.Stop();
            int value = (int)timer.Tag;
            SetCameraNo(value);
        }

        /// <summary>
        /// Rebinds all nine items to the given camera. A negative number only removes the old
        /// bindings and binds nothing new.
        /// </summary>
        private void SetCameraNo(int cameraNo)
        {
            // Stored before the rebinding because AddBindingCollection reads m_cameraNo rather
            // than taking it as a parameter. After this, each item's text binding and Enable
            // binding is removed if one is present, so no item keeps showing or reacting to the
            // previous camera.
            m_cameraNo = cameraNo;

            // 関連付けを解除

            if (BindingOperations.IsDataBound(Level.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Level.TextBoxControl, TextBox.TextProperty);
            }

            if (BindingOperations.IsDataBound(Level, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Level, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(Limiter.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Limiter.TextBoxControl, TextBox.TextProperty);
            }

            if (BindingOperations.IsDataBound(Limiter, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Limiter, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(Crispening.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Crispening.TextBoxControl, TextBox.TextProperty);
            }

            if (BindingOperations.IsDataBound(Crispening, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Crispening, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(LevelDep.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(LevelDep.TextBoxControl, TextBox.TextProperty);
            }

            if (BindingOperations.IsDataBound(LevelDep, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(LevelDep, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(HVRatio.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(HVRatio.TextBoxControl, TextBox.TextProperty);
            }

            if (BindingOperations.IsDataBound(HVRatio, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(HVRatio, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(Frequency.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(Frequency.TextBoxControl, TextBox.TextProperty);
            }

            if (BindingOperations.IsDataBound(Frequency, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(Frequency, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(DetailComb.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(DetailComb.TextBoxControl, TextBox.TextProperty);
            }

            if (BindingOperations.IsDataBound(DetailComb, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(DetailComb, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(WLimiter.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(WLimiter.TextBoxControl, TextBox.TextProperty);
            }

            if (BindingOperations.IsDataBound(WLimiter, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(WLimiter, MsuAnalogItemControl.EnableProperty);
            }

            if (BindingOperations.IsDataBound(BLimiter.TextBoxControl, TextBox.TextProperty))
            {
                BindingOperations.ClearBinding(BLimiter.TextBoxControl, TextBox.TextProperty);
            }

            if (BindingOperations.IsDataBound(BLimiter, MsuAnalogItemControl.EnableProperty))
            {
                BindingOperations.ClearBinding(BLimiter, MsuAnalogItemControl.EnableProperty);
            }


            // Only negative numbers are screened out; a number at or past the end of CnaValueArray
            // would make the indexing below throw.
            if (m_cameraNo >= 0)
            {

                Binding binding;

                // レベル
                binding = new Binding("SD_DetailLevel");
                // Each item binds directly to this camera's value object, so the panel follows
                // later changes made to that object, but only for this camera number.
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                // OneWay with a converter: the text box shows the converted camera value, and
                // edits in the text box are never written back through this binding.
                binding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(Level.TextBoxControl, TextBox.TextProperty, binding);

                // The Enable multibinding gets, in order, Connect, CameraPower,
                // ReservePanelActive, Parallel, ReserveIrisMbActive and then SD_DetailLevel.
                // EnableMultiValueConverter receives them by position, so reordering
                // AddBindingCollection changes what it sees at each index.
                MultiBinding mbinding = new MultiBinding();
                Collection<BindingBase> collection = mbinding.Bindings;
                AddBindingCollection(collection, "SD_DetailLevel");
                mbinding.Converter = new EnableMultiValueConverter();
                mbinding.Mode = BindingMode.OneWay;
                // From here on, Level's Enable follows the converter's output whenever any of the
                // six bound values changes.
                BindingOperations.SetBinding(Level, MsuAnalogItemControl.EnableProperty, mbinding);





                // リミット
                binding = new Binding("SD_DetailLimiter");
                // Same text-and-Enable pattern as Level, using SD_DetailLimiter.
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(Limiter.TextBoxControl, TextBox.TextProperty, binding);

                mbinding = new MultiBinding();
                collection = mbinding.Bindings;
                AddBindingCollection(collection, "SD_DetailLimiter");
                mbinding.Converter = new EnableMultiValueConverter();
                mbinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Limiter, MsuAnalogItemControl.EnableProperty, mbinding);




                // クリスペニング
                binding = new Binding("SD_DetailCrispening");
                // Same pattern, using SD_DetailCrispening.
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(Crispening.TextBoxControl, TextBox.TextProperty, binding);

                mbinding = new MultiBinding();
                collection = mbinding.Bindings;
                AddBindingCollection(collection, "SD_DetailCrispening");
                mbinding.Converter = new EnableMultiValueConverter();
                mbinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Crispening, MsuAnalogItemControl.EnableProperty, mbinding);




                // レベルデペンド
                binding = new Binding("SD_DetailLevelDepend");
                // Same pattern, using SD_DetailLevelDepend.
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(LevelDep.TextBoxControl, TextBox.TextProperty, binding);

                mbinding = new MultiBinding();
                collection = mbinding.Bindings;
                AddBindingCollection(collection, "SD_DetailLevelDepend");
                mbinding.Converter = new EnableMultiValueConverter();
                mbinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(LevelDep, MsuAnalogItemControl.EnableProperty, mbinding);



                // H/V比
                binding = new Binding("SD_DetailHvRatio");
                // Same pattern, using SD_DetailHvRatio.
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(HVRatio.TextBoxControl, TextBox.TextProperty, binding);

                mbinding = new MultiBinding();
                collection = mbinding.Bindings;
                AddBindingCollection(collection, "SD_DetailHvRatio");
                mbinding.Converter = new EnableMultiValueConverter();
                mbinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(HVRatio, MsuAnalogItemControl.EnableProperty, mbinding);




                // H周波数
                binding = new Binding("SD_DetailFrequency");
                // Same pattern, using SD_DetailFrequency.
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(Frequency.TextBoxControl, TextBox.TextProperty, binding);

                mbinding = new MultiBinding();
                collection = mbinding.Bindings;
                AddBindingCollection(collection, "SD_DetailFrequency");
                mbinding.Converter = new EnableMultiValueConverter();
                mbinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(Frequency, MsuAnalogItemControl.EnableProperty, mbinding);




                // ディテールコム
                binding = new Binding("SD_DetailComb");
                // Same pattern, using SD_DetailComb.
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(DetailComb.TextBoxControl, TextBox.TextProperty, binding);

                mbinding = new MultiBinding();
                collection = mbinding.Bindings;
                AddBindingCollection(collection, "SD_DetailComb");
                mbinding.Converter = new EnableMultiValueConverter();
                mbinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(DetailComb, MsuAnalogItemControl.EnableProperty, mbinding);




                // ホワイトリミット
                binding = new Binding("SD_DetailWhiteLimiter");
                // Same pattern, using SD_DetailWhiteLimiter.
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(WLimiter.TextBoxControl, TextBox.TextProperty, binding);

                mbinding = new MultiBinding();
                collection = mbinding.Bindings;
                AddBindingCollection(collection, "SD_DetailWhiteLimiter");
                mbinding.Converter = new EnableMultiValueConverter();
                mbinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(WLimiter, MsuAnalogItemControl.EnableProperty, mbinding);




                // ブラックリミット
                binding = new Binding("SD_DetailBlackLimiter");
                // Same pattern, using SD_DetailBlackLimiter, the last of the nine items.
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                binding.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(BLimiter.TextBoxControl, TextBox.TextProperty, binding);

                mbinding = new MultiBinding();
                collection = mbinding.Bindings;
                AddBindingCollection(collection, "SD_DetailBlackLimiter");
                mbinding.Converter = new EnableMultiValueConverter();
                mbinding.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(BLimiter, MsuAnalogItemControl.EnableProperty, mbinding);

            }
        }

        /// <summary>
        /// Fills a multibinding's list with the five status flags of the current camera and, if
        /// propertyName is not empty, the item's own value as a sixth entry. All bindings are
        /// OneWay and share the same source object.
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            // With a negative m_cameraNo nothing is added, and the multibinding is left with no
            // child bindings.
            if (m_cameraNo >= 0)
            {
                // 接続
                Binding binding = new Binding("Connect");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                // カメラ電源
                binding = new Binding("CameraPower");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                // 予約パネル有効なら編集禁止
                binding = new Binding("ReservePanelActive");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                // パラレル中は編集禁止
                binding = new Binding("Parallel");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                // 予約アイリス優先が有効なら編集禁止
                binding = new Binding("ReserveIrisMbActive");
                binding.Source = m_cna.CnaValueArray[m_cameraNo];
                binding.Mode = BindingMode.OneWay;
                bindings.Add(binding);

                // プロパティ
                if (!string.IsNullOrEmpty(propertyName))
                {
                    // A null or empty propertyName leaves only the five status flags, so the
                    // converter would get five values instead of six.
                    binding = new Binding(propertyName);
                    binding.Source = m_cna.CnaValueArray[m_cameraNo];
                    binding.Mode = BindingMode.OneWay;
                    bindings.Add(binding);
                }
            }
        }


        /// <summary>
        /// Sends value as a relative change of SD detail level with the CM_RELATIVE modifier. The
        /// target is m_cna.AllOn, not m_cameraNo, so the command does not depend on which camera
        /// the panel shows.
        /// </summary>
        private void Level_ChangeRel(Int16 value)
        {
            m_cna.SendSDDetailLevelCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        /// <summary>
        /// Same command with CM_ABSOLUTE, so value is passed as the setting itself rather than as a
        /// change.
        /// </summary>
        private void Level_ChangeAbs(Int16 value)
        {
            m_cna.SendSDDetailLevelCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        /// <summary>
        /// Clear sends CM_CLEAR with a value of 0; the value argument carries no setting here.
        /// </summary>
        private void Level_Clear()
        {
            m_cna.SendSDDetailLevelCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }




        /// <summary>
        /// The Limiter, Crispening, LevelDep, HVRatio, Frequency, DetailComb, WLimiter and BLimiter
        /// groups below follow the same Rel, Abs and Clear pattern as Level, each calling its own
        /// Send method on m_cna.
        /// </summary>
        private void Limiter_ChangeRel(Int16 value)
        {
            m_cna.SendSDDetailLimiterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void Limiter_ChangeAbs(Int16 value)
        {
            m_cna.SendSDDetailLimiterCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void Limiter_Clear()
        {
            m_cna.SendSDDetailLimiterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }




        private void Crispening_ChangeRel(Int16 value)
        {
            m_cna.SendSDDetailCrispeningCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void Crispening_ChangeAbs(Int16 value)
        {
            m_cna.SendSDDetailCrispeningCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void Crispening_Clear()
        {
            m_cna.SendSDDetailCrispeningCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }




        private void LevelDep_ChangeRel(Int16 value)
        {
            m_cna.SendSDDetailLevelDependCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void LevelDep_ChangeAbs(Int16 value)
        {
            m_cna.SendSDDetailLevelDependCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void LevelDep_Clear()
        {
            m_cna.SendSDDetailLevelDependCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }




        private void HVRatio_ChangeRel(Int16 value)
        {
            m_cna.SendSDDetailHvRatioCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void HVRatio_ChangeAbs(Int16 value)
        {
            m_cna.SendSDDetailHvRatioCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void HVRatio_Clear()
        {
            m_cna.SendSDDetailHvRatioCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }




        /// <summary>
        /// The Frequency item sends through SendSDDetailHFrequencyCom, bound to SD_DetailFrequency.
        /// </summary>
        private void Frequency_ChangeRel(Int16 value)
        {
            m_cna.SendSDDetailHFrequencyCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void Frequency_ChangeAbs(Int16 value)
        {
            m_cna.SendSDDetailHFrequencyCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void Frequency_Clear()
        {
            m_cna.SendSDDetailHFrequencyCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }




        private void DetailComb_ChangeRel(Int16 value)
        {
            m_cna.SendSDDetailCombCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void DetailComb_ChangeAbs(Int16 value)
        {
            m_cna.SendSDDetailCombCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void DetailComb_Clear()
        {
            m_cna.SendSDDetailCombCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }




        /// <summary>
        /// WLimiter and BLimiter send through SendSDDetailWLimiterCom and SendSDDetailBLimiterCom,
        /// while their displays bind to SD_DetailWhiteLimiter and SD_DetailBlackLimiter.
        /// </summary>
        private void WLimiter_ChangeRel(Int16 value)
        {
            m_cna.SendSDDetailWLimiterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void WLimiter_ChangeAbs(Int16 value)
        {
            m_cna.SendSDDetailWLimiterCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void WLimiter_Clear()
        {
            m_cna.SendSDDetailWLimiterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }



        private void BLimiter_ChangeRel(Int16 value)
        {
            m_cna.SendSDDetailBLimiterCom(m_cna.AllOn, CommandModifier.CM_REL, value, null, false);
        }

        private void BLimiter_ChangeAbs(Int16 value)
        {
            m_cna.SendSDDetailBLimiterCom(m_cna.AllOn, CommandModifier.CM_ABS, value, null, false);
        }

        private void BLimiter_Clear()
        {
            m_cna.SendSDDetailBLimiterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0, null, false);
        }

        #region clear panel

        /// <summary>
        /// Asks for confirmation and then sends all nine clear commands in the same order as the
        /// panel's bindings. Cancel or closing the box sends nothing.
        /// </summary>
        private void ClearPanel()
        {
            // FindResource throws if a key is missing from the application resources, so both
            // caption and message keys must be defined as strings.
            string caption = (string)Application.Current.FindResource("AllClearCaption");
            MessageBoxResult ret = MessageBoxBlackWindow.Show(
                (string)Application.Current.FindResource("AnalogClearPanelInquireMessage"), caption, MessageBoxButton.OKCancel);
            // Only an OK result proceeds; any other result leaves every value untouched.
            if (ret == MessageBoxResult.OK)
            {
                Level_Clear();
                // Each Sleep blocks the UI thread for 18 ms between commands; with eight pauses, a
                // full clear keeps the UI unresponsive for about 8 × 18 = 144 ms plus the send
                // time.
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Limiter_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Crispening_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                LevelDep_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                HVRatio_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                Frequency_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                DetailComb_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                WLimiter_Clear();
                System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
                BLimiter_Clear();
            }
        }

        #endregion
    }
}
