/*
 * Shows one camera's live tone values on the panel's sixteen analog items and three range on/off
 * buttons, and turns operator input into commands sent through m_cna. Initialize must run first:
 * it stores m_cna and the window object, builds a one-shot timer, binds the window's MsuCameraNo
 * to CameraNoProperty and disables every control. Each change of that number passes through the
 * timer to SetCameraNo, which removes every binding made for the previous camera and, for a
 * non-negative number, binds text, enable state and button style to that camera's entry in
 * m_cna.CnaValueArray. Display bindings are one-way, so values flow from that entry to the screen,
 * while changes go back only through the Send...Com calls in the button and analog item handlers.
 * m_cameraNo is the state these paths share: the binding code and the toggle senders both index
 * CnaValueArray with it.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuResources;
using Telririx.CommonControls;
using Telririx.Controls.MsuAnalogItem;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuLiveTone
{
  /// <summary>ライブトーンコントロール。</summary>
  public partial class MsuLiveToneControl : UserControl, ICommandPanel
  {
    #region フィールド

    /// <summary>制御対象機器ライブラリを参照。</summary>
    private Cnalib m_cna;

    /// <summary>MSUを参照。</summary>
    private object m_msu;

    /// <summary>パネルのカメラ番号を参照。</summary>
    public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register("MsuCameraNo", typeof(int), typeof(MsuLiveToneControl), new PropertyMetadata(-1, OnCameraNoChanged));
    #endregion
    #region プロパティ

    /// <summary>パネルに対応するカメラ番号を参照。</summary>
    private int m_cameraNo = -1;

    /// <summary>カメラ番号が変化するタイミング調整</summary>
    private DispatcherTimer m_cameraChangeTimer;
    #endregion

    #region コンストラクタ

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public MsuLiveToneControl()
    {
      // Only builds the visual tree from the XAML. m_cna, the timer and all bindings stay unset
      // until Initialize is called, so no other member of the panel may run before that.
      InitializeComponent();
    }
    #endregion

    #region ICommandPanelインターフェースメソッド

    /// <summary>
    /// パネルを初期化
    /// </summary>
    /// <param name="cna">制御対象機器ライブラリ</param>
    /// <param name="msu">メインウィンドウ</param>
    public void Initialize(Cnalib cna, object msu)
    {
      // Every binding and send method below reads m_cna, so it must be the same library object for
      // the panel's whole life; m_msu is used only as the source of the camera number binding.
      m_cna = cna;
      m_msu = msu;

      //カメラナンバー変化時用タイマー
      m_cameraChangeTimer = new DispatcherTimer();
      // The timer is created and hooked up before the binding is set further down, because setting
      // the binding can raise OnCameraNoChanged at once and that callback calls Start on this
      // timer.
      m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
      // Camera number changes that arrive before the tick collapse into one SetCameraNo call,
      // because the tick reads Tag only when it fires and so sees the last number stored. Example:
      // changes to 2 and then 5 within the interval apply only camera 5.
      m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

      // カメラ番号をバインド
      Binding bindingCameraNo = new Binding("MsuCameraNo");
      // The path MsuCameraNo is resolved by name on whatever object m_msu is, so that object needs
      // a readable MsuCameraNo property holding an int.
      bindingCameraNo.Source = m_msu;
      // OneWay because the panel only follows the window's selection; nothing in this class writes
      // a camera number back.
      bindingCameraNo.Mode = BindingMode.OneWay;
      // From here OnCameraNoChanged runs whenever the bound number differs from the current value.
      // The registered default is -1, so a source value of -1 raises no callback and the panel
      // stays unbound.
      BindingOperations.SetBinding(this, CameraNoProperty, bindingCameraNo);

      // カメラコンパネを無効にする
      this.FullCurve.Enable = false;
      this.FullRed.Enable = false;
      this.FullGreen.Enable = false;
      this.FullBlue.Enable = false;
      this.FullMaster.Enable = false;
      this.MiddleWidth.Enable = false;
      this.MiddleCenter.Enable = false;
      this.MiddleRed.Enable = false;
      this.MiddleGreen.Enable = false;
      this.MiddleBlue.Enable = false;
      this.MiddleMaster.Enable = false;
      this.LowWidth.Enable = false;
      this.LowRed.Enable = false;
      this.LowGreen.Enable = false;
      this.LowBlue.Enable = false;
      this.LowMaster.Enable = false;
      // The three range buttons use the standard IsEnabled instead of Enable, and likewise stay
      // off until SetCameraNo gives them an IsEnabled binding.
      this.buttonFullRange.IsEnabled = false;
      this.buttonMiddleRange.IsEnabled = false;
      this.buttonLowRange.IsEnabled = false;
    }

    /// <summary>
    /// 制御対象機器ライブラリを渡す
    /// </summary>
    /// <returns>制御対象機器ライブラリ</returns>
    public Cnalib GetCna()
    {
      // Returns the library passed to Initialize, or null before Initialize has run.
      return m_cna;
    }

    /// <summary>
    /// パネル名を返す
    /// </summary>
    /// <returns></returns>
    public string GetPanelName()
    {
      // A fixed display name that does not depend on the selected camera.
      return "Live Tone Control";
    }

    /// <summary>パネルIDを返す</summary>
    /// <returns>パネルID</returns>
    public PanelId GetPanelId()
    {
      // Identifies this panel type to the caller through the PanelId value.
      return PanelId.PI_LIVE_TONE_CONTROL;
    }


    /// <summary>
    /// パネルに対応するカメラ番号を返す
    /// </summary>
    /// <returns></returns>
    public int GetCameraNo()
    {
      // Returns the number last applied by SetCameraNo, which lags the bound property until the
      // pending timer tick has run; -1 means no camera has been applied yet.
      return m_cameraNo;
    }
    #endregion

    #region イベントハンドラ

    /// <summary>
    /// カメラナンバーが変わった時の処理。
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="args"></param>
    private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
    {
      // WPF calls this static callback with the instance whose property changed, so the cast
      // yields this panel itself.
      MsuLiveToneControl thisPanel = (MsuLiveToneControl)obj;
      // Reading the property back gives the same number as the new value of this change.
      var cameraNo = (int)obj.GetValue(CameraNoProperty);

      // Only the latest number is kept: a later change before the tick overwrites Tag, so
      // intermediate numbers are never applied.
      thisPanel.m_cameraChangeTimer.Tag = cameraNo;
      // Depends on Initialize having created the timer. The rebinding itself happens later on the
      // dispatcher, not inside the property change notification.
      thisPanel.m_cameraChangeTimer.Start();
    }

    /// <summary>
    /// カメラ番号変化後に呼ばれる
    /// </summary>
    /// <param name="sender">タイマー</param>
    /// <param name="e">ダミー</param>
    void CameraChangeTimer_Tick(object sender, EventArgs e)
    {
      DispatcherTimer timer = sender as DispatcherTimer;
      // Stopping first makes the timer one-shot, so each Start leads to a single SetCameraNo until
      // the number changes again.
      timer.Stop();
      // Tag was set to a boxed int in OnCameraNoChanged, so this unboxing cast matches the stored
      // type.
      int cameraNo=(int)timer.Tag;

      SetCameraNo(cameraNo);
    }

    /// <summary>
    /// カメラナンバーから状態をバインド。
    /// </summary>
    /// <param name="cameraNo"></param>
    private void SetCameraNo(int cameraNo)
    {
      // m_cameraNo is written before any binding is built, because AddBindingCollection and every
      // Source below index CnaValueArray with this field. The toggle senders read it too, so a
      // negative number stops the absolute toggles as soon as it is stored.
      m_cameraNo = cameraNo;

      // FullCurve
      if (System.Windows.Data.BindingOperations.IsDataBound(this.FullCurve.TextBoxControl, TextBox.TextProperty))
      {
        // Old bindings are removed first so the previous camera's entry no longer drives these
        // controls. The IsDataBound test limits ClearBinding to properties that carry a binding,
        // which right after Initialize is none of them.
        BindingOperations.ClearBinding(this.FullCurve.TextBoxControl, TextBox.TextProperty);
      }
      if (System.Windows.Data.BindingOperations.IsDataBound(this.FullCurve, MsuAnalogItemControl.EnableProperty))
      {
        // Each analog item carries two bindings, text and enable state, and both are cleared; all
        // sixteen items follow this same pair of checks.
        BindingOperations.ClearBinding(this.FullCurve, MsuAnalogItemControl.EnableProperty);
      }

      // FullRed
      if (System.Windows.Data.BindingOperations.IsDataBound(this.FullRed.TextBoxControl, TextBox.TextProperty))
      {
        BindingOperations.ClearBinding(this.FullRed.TextBoxControl, TextBox.TextProperty);
      }
      if (System.Windows.Data.BindingOperations.IsDataBound(this.FullRed, MsuAnalogItemControl.EnableProperty))
      {
        BindingOperations.ClearBinding(this.FullRed, MsuAnalogItemControl.EnableProperty);
      }

      // FullGreen
      if (System.Windows.Data.BindingOperations.IsDataBound(this.FullGreen.TextBoxControl, TextBox.TextProperty))
      {
        BindingOperations.ClearBinding(this.FullGreen.TextBoxControl, TextBox.TextProperty);
      }
      if (System.Windows.Data.BindingOperations.IsDataBound(this.FullGreen, MsuAnalogItemControl.EnableProperty))
      {
        BindingOperations.ClearBinding(this.FullGreen, MsuAnalogItemControl.EnableProperty);
      }

      // FullBlue
      if (System.Windows.Data.BindingOperations.IsDataBound(this.FullBlue.TextBoxControl, TextBox.TextProperty))
      {
        BindingOperations.ClearBinding(this.FullBlue.TextBoxControl, TextBox.TextProperty);
      }
      if (System.Windows.Data.BindingOperations.IsDataBound(this.FullBlue, MsuAnalogItemControl.EnableProperty))
      {
        BindingOperations.ClearBinding(this.FullBlue, MsuAnalogItemControl.EnableProperty);
      }

      // FullMaster
      if (System.Windows.Data.BindingOperations.IsDataBound(this.FullMaster.TextBoxControl, TextBox.TextProperty))
      {
        BindingOperations.ClearBinding(this.FullMaster.TextBoxControl, TextBox.TextProperty);
      }
      if (System.Windows.Data.BindingOperations.IsDataBound(this.FullMaster, MsuAnalogItemControl.EnableProperty))
      {
        BindingOperations.ClearBinding(this.FullMaster, MsuAnalogItemControl.EnableProperty);
      }

      // MiddleWidth
      if (System.Windows.Data.BindingOperations.IsDataBound(this.MiddleWidth.TextBoxControl, TextBox.TextProperty))
      {
        BindingOperations.ClearBinding(this.MiddleWidth.TextBoxControl, TextBox.TextProperty);
      }
      if (System.Windows.Data.BindingOperations.IsDataBound(this.MiddleWidth, MsuAnalogItemControl.EnableProperty))
      {
        BindingOperations.ClearBinding(this.MiddleWidth, MsuAnalogItemControl.EnableProperty);
      }

      // MiddleCenter
      if (System.Windows.Data.BindingOperations.IsDataBound(this.MiddleCenter.TextBoxControl, TextBox.TextProperty))
      {
        BindingOperations.ClearBinding(this.MiddleCenter.TextBoxControl, TextBox.TextProperty);
      }
      if (System.Windows.Data.BindingOperations.IsDataBound(this.MiddleCenter, MsuAnalogItemControl.EnableProperty))
      {
        BindingOperations.ClearBinding(this.MiddleCenter, MsuAnalogItemControl.EnableProperty);
      }

      // MiddleRed
      if (System.Windows.Data.BindingOperations.IsDataBound(this.MiddleRed.TextBoxControl, TextBox.TextProperty))
      {
        BindingOperations.ClearBinding(this.MiddleRed.TextBoxControl, TextBox.TextProperty);
      }
      if (System.Windows.Data.BindingOperations.IsDataBound(this.MiddleRed, MsuAnalogItemControl.EnableProperty))
      {
        BindingOperations.ClearBinding(this.MiddleRed, MsuAnalogItemControl.EnableProperty);
      }

      // MiddleGreen
      if (System.Windows.Data.BindingOperations.IsDataBound(this.MiddleGreen.TextBoxControl, TextBox.TextProperty))
      {
        BindingOperations.ClearBinding(this.MiddleGreen.TextBoxControl, TextBox.TextProperty);
      }
      if (System.Windows.Data.BindingOperations.IsDataBound(this.MiddleGreen, MsuAnalogItemControl.EnableProperty))
      {
        BindingOperations.ClearBinding(this.MiddleGreen, MsuAnalogItemControl.EnableProperty);
      }

      // MiddleBlue
      if (System.Windows.Data.BindingOperations.IsDataBound(this.MiddleBlue.TextBoxControl, TextBox.TextProperty))
      {
        BindingOperations.ClearBinding(this.MiddleBlue.TextBoxControl, TextBox.TextProperty);
      }
      if (System.Windows.Data.BindingOperations.IsDataBound(this.MiddleBlue, MsuAnalogItemControl.EnableProperty))
      {
        BindingOperations.ClearBinding(this.MiddleBlue, MsuAnalogItemControl.EnableProperty);
      }

      // MiddleMaster
      if (System.Windows.Data.BindingOperations.IsDataBound(this.MiddleMaster.TextBoxControl, TextBox.TextProperty))
      {
        BindingOperations.ClearBinding(this.MiddleMaster.TextBoxControl, TextBox.TextProperty);
      }
      if (System.Windows.Data.BindingOperations.IsDataBound(this.MiddleMaster, MsuAnalogItemControl.EnableProperty))
      {
        BindingOperations.ClearBinding(this.MiddleMaster, MsuAnalogItemControl.EnableProperty);
      }

      // LowWidth
      if (System.Windows.Data.BindingOperations.IsDataBound(this.LowWidth.TextBoxControl, TextBox.TextProperty))
      {
        BindingOperations.ClearBinding(this.LowWidth.TextBoxControl, TextBox.TextProperty);
      }
      if (System.Windows.Data.BindingOperations.IsDataBound(this.LowWidth, MsuAnalogItemControl.EnableProperty))
      {
        BindingOperations.ClearBinding(this.LowWidth, MsuAnalogItemControl.EnableProperty);
      }

      // LowRed
      if (System.Windows.Data.BindingOperations.IsDataBound(this.LowRed.TextBoxControl, TextBox.TextProperty))
      {
        BindingOperations.ClearBinding(this.LowRed.TextBoxControl, TextBox.TextProperty);
      }
      if (System.Windows.Data.BindingOperations.IsDataBound(this.LowRed, MsuAnalogItemControl.EnableProperty))
      {
        BindingOperations.ClearBinding(this.LowRed, MsuAnalogItemControl.EnableProperty);
      }

      // LowGreen
      if (System.Windows.Data.BindingOperations.IsDataBound(this.LowGreen.TextBoxControl, TextBox.TextProperty))
      {
        BindingOperations.ClearBinding(this.LowGreen.TextBoxControl, TextBox.TextProperty);
      }
      if (System.Windows.Data.BindingOperations.IsDataBound(this.LowGreen, MsuAnalogItemControl.EnableProperty))
      {
        BindingOperations.ClearBinding(this.LowGreen, MsuAnalogItemControl.EnableProperty);
      }

      // LowBlue
      if (System.Windows.Data.BindingOperations.IsDataBound(this.LowBlue.TextBoxControl, TextBox.TextProperty))
      {
        BindingOperations.ClearBinding(this.LowBlue.TextBoxControl, TextBox.TextProperty);
      }
      if (System.Windows.Data.BindingOperations.IsDataBound(this.LowBlue, MsuAnalogItemControl.EnableProperty))
      {
        BindingOperations.ClearBinding(this.LowBlue, MsuAnalogItemControl.EnableProperty);
      }

      // LowMaster
      if (System.Windows.Data.BindingOperations.IsDataBound(this.LowMaster.TextBoxControl, TextBox.TextProperty))
      {
        BindingOperations.ClearBinding(this.LowMaster.TextBoxControl, TextBox.TextProperty);
      }
      if (System.Windows.Data.BindingOperations.IsDataBound(this.LowMaster, MsuAnalogItemControl.EnableProperty))
      {
        BindingOperations.ClearBinding(this.LowMaster, MsuAnalogItemControl.EnableProperty);
      }

      // The range buttons carry a Style binding and an IsEnabled binding instead of text and
      // Enable, and are cleared in the same way.
      if (System.Windows.Data.BindingOperations.IsDataBound(this.buttonFullRange, CustomButton.StyleProperty))
      {
        BindingOperations.ClearBinding(this.buttonFullRange, CustomButton.StyleProperty);
      }
      if (System.Windows.Data.BindingOperations.IsDataBound(this.buttonFullRange, CustomButton.IsEnabledProperty))
      {
        BindingOperations.ClearBinding(this.buttonFullRange, CustomButton.IsEnabledProperty);
      }
      if (System.Windows.Data.BindingOperations.IsDataBound(this.buttonMiddleRange, CustomButton.StyleProperty))
      {
        BindingOperations.ClearBinding(this.buttonMiddleRange, CustomButton.StyleProperty);
      }
      if (System.Windows.Data.BindingOperations.IsDataBound(this.buttonMiddleRange, CustomButton.IsEnabledProperty))
      {
        BindingOperations.ClearBinding(this.buttonMiddleRange, CustomButton.IsEnabledProperty);
      }
      if (System.Windows.Data.BindingOperations.IsDataBound(this.buttonLowRange, CustomButton.StyleProperty))
      {
        BindingOperations.ClearBinding(this.buttonLowRange, CustomButton.StyleProperty);
      }
      if (System.Windows.Data.BindingOperations.IsDataBound(this.buttonLowRange, CustomButton.IsEnabledProperty))
      {
        BindingOperations.ClearBinding(this.buttonLowRange, CustomButton.IsEnabledProperty);
      }
      // Only a number from zero up rebinds. For a negative number the panel ends with no binding
      // to any camera entry, since everything was cleared above.
      if (m_cameraNo >= 0)
      {
        // FullCurve
        Binding bindingTextBoxValue = new Binding("FullRangeCurve");
        // The source is this camera's value object in CnaValueArray. The path name must exist on
        // that object; a wrong name does not throw, WPF only reports a binding error in its trace
        // output.
        bindingTextBoxValue.Source = m_cna.CnaValueArray[m_cameraNo];
        // OneWay: text typed into the box is not written back through this binding; changes are
        // sent through the Send...Com calls in the handlers further down.
        bindingTextBoxValue.Mode = BindingMode.OneWay;
        // Each text binding gets its own converter instance, and whatever it returns becomes the
        // text of the box.
        bindingTextBoxValue.Converter = new ShortToNormalPaintDataConverter();
        BindingOperations.SetBinding(this.FullCurve.TextBoxControl, TextBox.TextProperty, bindingTextBoxValue);

        // Enable depends on several source properties at once, so it needs a MultiBinding. Its
        // bindings must be added by AddBindingCollection before SetBinding attaches it, because
        // WPF does not allow a binding to be changed once it is in use.
        MultiBinding bindingEnable = new MultiBinding();
        AddBindingCollection(bindingEnable.Bindings, "FullRangeCurve");
        // The converter receives the source values as one array, in the order AddBindingCollection
        // added them, and its result becomes the item's Enable value.
        bindingEnable.Converter = new EnableMultiValueConverter();
        bindingEnable.Mode = BindingMode.OneWay;
        BindingOperations.SetBinding(this.FullCurve, MsuAnalogItemControl.EnableProperty, bindingEnable);

        // FullRed
        Binding bindingTextBoxValue_FullRangeRed = new Binding("FullRangeRed");
        // The remaining items repeat the same two steps with another path and control, so adding
        // an item needs both a clear block above and a bind block here.
        bindingTextBoxValue_FullRangeRed.Source = m_cna.CnaValueArray[m_cameraNo];
        bindingTextBoxValue_FullRangeRed.Mode = BindingMode.OneWay;
        bindingTextBoxValue_FullRangeRed.Converter = new ShortToNormalPaintDataConverter();
        BindingOperations.SetBinding(this.FullRed.TextBoxControl, TextBox.TextProperty, bindingTextBoxValue_FullRangeRed);

        MultiBinding bindingEnable_FullRangeRed = new MultiBinding();
        AddBindingCollection(bindingEnable_FullRangeRed.Bindings, "FullRangeRed");
        bindingEnable_FullRangeRed.Converter = new EnableMultiValueConverter();
        bindingEnable_FullRangeRed.Mode = BindingMode.OneWay;
        BindingOperations.SetBinding(this.FullRed, MsuAnalogItemControl.EnableProperty, bindingEnable_FullRangeRed);

        // FullGreen
        Binding bindingTextBoxValue_FullRangeGreen = new Binding("FullRangeGreen");
        bindingTextBoxValue_FullRangeGreen.Source = m_cna.CnaValueArray[m_cameraNo];
        bindingTextBoxValue_FullRangeGreen.Mode = BindingMode.OneWay;
        bindingTextBoxValue_FullRangeGreen.Converter = new ShortToNormalPaintDataConverter();
        BindingOperations.SetBinding(this.FullGreen.TextBoxControl, TextBox.TextProperty, bindingTextBoxValue_FullRangeGreen);

        MultiBinding bindingEnable_FullRangeGreen = new MultiBinding();
        AddBindingCollection(bindingEnable_FullRangeGreen.Bindings, "FullRangeGreen");
        bindingEnable_FullRangeGreen.Converter = new EnableMultiValueConverter();
        bindingEnable_FullRangeGreen.Mode = BindingMode.OneWay;
        BindingOperations.SetBinding(this.FullGreen, MsuAnalogItemControl.EnableProperty, bindingEnable_FullRangeGreen);

        // FullBlue
        Binding bindingTextBoxValue_FullRangeBlue = new Binding("FullRangeBlue");
        bindingTextBoxValue_FullRangeBlue.Source = m_cna.CnaValueArray[m_cameraNo];
        bindingTextBoxValue_FullRangeBlue.Mode = BindingMode.OneWay;
        bindingTextBoxValue_FullRangeBlue.Converter = new ShortToNormalPaintDataConverter();
        BindingOperations.SetBinding(this.FullBlue.TextBoxControl, TextBox.TextProperty, bindingTextBoxValue_FullRangeBlue);

        MultiBinding bindingEnable_FullRangeBlue = new MultiBinding();
        AddBindingCollection(bindingEnable_FullRangeBlue.Bindings, "FullRangeBlue");
        bindingEnable_FullRangeBlue.Converter = new EnableMultiValueConverter();
        bindingEnable_FullRangeBlue.Mode = BindingMode.OneWay;
        BindingOperations.SetBinding(this.FullBlue, MsuAnalogItemControl.EnableProperty, bindingEnable_FullRangeBlue);

        // FullMaster
        Binding bindingTextBoxValue_FullRangeMaster = new Binding("FullRangeMaster");
        bindingTextBoxValue_FullRangeMaster.Source = m_cna.CnaValueArray[m_cameraNo];
        bindingTextBoxValue_FullRangeMaster.Mode = BindingMode.OneWay;
        bindingTextBoxValue_FullRangeMaster.Converter = new ShortToNormalPaintDataConverter();
        BindingOperations.SetBinding(this.FullMaster.TextBoxControl, TextBox.TextProperty, bindingTextBoxValue_FullRangeMaster);

        MultiBinding bindingEnable_FullRangeMaster = new MultiBinding();
        AddBindingCollection(bindingEnable_FullRangeMaster.Bindings, "FullRangeMaster");
        bindingEnable_FullRangeMaster.Converter = new EnableMultiValueConverter();
        bindingEnable_FullRangeMaster.Mode = BindingMode.OneWay;
        BindingOperations.SetBinding(this.FullMaster, MsuAnalogItemControl.EnableProperty, bindingEnable_FullRangeMaster);

        // MiddleWidth
        Binding bindingTextBoxValue_MiddleRangeWidth = new Binding("MiddleRangeWidth");
        bindingTextBoxValue_MiddleRangeWidth.Source = m_cna.CnaValueArray[m_cameraNo];
        bindingTextBoxValue_MiddleRangeWidth.Mode = BindingMode.OneWay;
        bindingTextBoxValue_MiddleRangeWidth.Converter = new ShortToNormalPaintDataConverter();
        BindingOperations.SetBinding(this.MiddleWidth.TextBoxControl, TextBox.TextProperty, bindingTextBoxValue_MiddleRangeWidth);

        MultiBinding bindingEnable_MiddleRangeWidth = new MultiBinding();
        AddBindingCollection(bindingEnable_MiddleRangeWidth.Bindings, "MiddleRangeWidth");
        bindingEnable_MiddleRangeWidth.Converter = new EnableMultiValueConverter();
        bindingEnable_MiddleRangeWidth.Mode = BindingMode.OneWay;
        BindingOperations.SetBinding(this.MiddleWidth, MsuAnalogItemControl.EnableProperty, bindingEnable_MiddleRangeWidth);

        // MiddleCenter
        Binding bindingTextBoxValue_MiddleRangeCenter = new Binding("MiddleRangeCenter");
        // Center exists only for the Middle range; the Full range has a curve instead, and the Low
        // range has width and levels but no center.
        bindingTextBoxValue_MiddleRangeCenter.Source = m_cna.CnaValueArray[m_cameraNo];
        bindingTextBoxValue_MiddleRangeCenter.Mode = BindingMode.OneWay;
        bindingTextBoxValue_MiddleRangeCenter.Converter = new ShortToNormalPaintDataConverter();
        BindingOperations.SetBinding(this.MiddleCenter.TextBoxControl, TextBox.TextProperty, bindingTextBoxValue_MiddleRangeCenter);

        MultiBinding bindingEnable_MiddleRangeCenter = new MultiBinding();
        AddBindingCollection(bindingEnable_MiddleRangeCenter.Bindings, "MiddleRangeCenter");
        bindingEnable_MiddleRangeCenter.Converter = new EnableMultiValueConverter();
        bindingEnable_MiddleRangeCenter.Mode = BindingMode.OneWay;
        BindingOperations.SetBinding(this.MiddleCenter, MsuAnalogItemControl.EnableProperty, bindingEnable_MiddleRangeCenter);

        // MiddleRed
        Binding bindingTextBoxValue_MiddleRangeRed = new Binding("MiddleRangeRed");
        bindingTextBoxValue_MiddleRangeRed.Source = m_cna.CnaValueArray[m_cameraNo];
        bindingTextBoxValue_MiddleRangeRed.Mode = BindingMode.OneWay;
        bindingTextBoxValue_MiddleRangeRed.Converter = new ShortToNormalPaintDataConverter();
        BindingOperations.SetBinding(this.MiddleRed.TextBoxControl, TextBox.TextProperty, bindingTextBoxValue_MiddleRangeRed);

        MultiBinding bindingEnable_MiddleRangeRed = new MultiBinding();
        AddBindingCollection(bindingEnable_MiddleRangeRed.Bindings, "MiddleRangeRed");
        bindingEnable_MiddleRangeRed.Converter = new EnableMultiValueConverter();
        bindingEnable_MiddleRangeRed.Mode = BindingMode.OneWay;
        BindingOperations.SetBinding(this.MiddleRed, MsuAnalogItemControl.EnableProperty, bindingEnable_MiddleRangeRed);

        // MiddleGreen
        Binding bindingTextBoxValue_MiddleRangeGreen = new Binding("MiddleRangeGreen");
        bindingTextBoxValue_MiddleRangeGreen.Source = m_cna.CnaValueArray[m_cameraNo];
        bindingTextBoxValue_MiddleRangeGreen.Mode = BindingMode.OneWay;
        bindingTextBoxValue_MiddleRangeGreen.Converter = new ShortToNormalPaintDataConverter();
        BindingOperations.SetBinding(this.MiddleGreen.TextBoxControl, TextBox.TextProperty, bindingTextBoxValue_MiddleRangeGreen);

        MultiBinding bindingEnable_MiddleRangeGreen = new MultiBinding();
        AddBindingCollection(bindingEnable_MiddleRangeGreen.Bindings, "MiddleRangeGreen");
        bindingEnable_MiddleRangeGreen.Converter = new EnableMultiValueConverter();
        bindingEnable_MiddleRangeGreen.Mode = BindingMode.OneWay;
        BindingOperations.SetBinding(this.MiddleGreen, MsuAnalogItemControl.EnableProperty, bindingEnable_MiddleRangeGreen);

        // MiddleBlue
        Binding bindingTextBoxValue_MiddleRangeBlue = new Binding("MiddleRangeBlue");
        bindingTextBoxValue_MiddleRangeBlue.Source = m_cna.CnaValueArray[m_cameraNo];
        bindingTextBoxValue_MiddleRangeBlue.Mode = BindingMode.OneWay;
        bindingTextBoxValue_MiddleRangeBlue.Converter = new ShortToNormalPaintDataConverter();
        BindingOperations.SetBinding(this.MiddleBlue.TextBoxControl, TextBox.TextProperty, bindingTextBoxValue_MiddleRangeBlue);

        MultiBinding bindingEnable_MiddleRangeBlue = new MultiBinding();
        AddBindingCollection(bindingEnable_MiddleRangeBlue.Bindings, "MiddleRangeBlue");
        bindingEnable_MiddleRangeBlue.Converter = new EnableMultiValueConverter();
        bindingEnable_MiddleRangeBlue.Mode = BindingMode.OneWay;
        BindingOperations.SetBinding(this.MiddleBlue, MsuAnalogItemControl.EnableProperty, bindingEnable_MiddleRangeBlue);

        // MiddleMaster
        Binding bindingTextBoxValue_MiddleRangeMaster = new Binding("MiddleRangeMaster");
        bindingTextBoxValue_MiddleRangeMaster.Source = m_cna.CnaValueArray[m_cameraNo];
        bindingTextBoxValue_MiddleRangeMaster.Mode = BindingMode.OneWay;
        bindingTextBoxValue_MiddleRangeMaster.Converter = new ShortToNormalPaintDataConverter();
        BindingOperations.SetBinding(this.MiddleMaster.TextBoxControl, TextBox.TextProperty, bindingTextBoxValue_MiddleRangeMaster);

        MultiBinding bindingEnable_MiddleRangeMaster = new MultiBinding();
        AddBindingCollection(bindingEnable_MiddleRangeMaster.Bindings, "MiddleRangeMaster");
        bindingEnable_MiddleRangeMaster.Converter = new EnableMultiValueConverter();
        bindingEnable_MiddleRangeMaster.Mode = BindingMode.OneWay;
        BindingOperations.SetBinding(this.MiddleMaster, MsuAnalogItemControl.EnableProperty, bindingEnable_MiddleRangeMaster);

        // LowWidth
        Binding bindingTextBoxValue_LowRangeWidth = new Binding("LowRangeWidth");
        // The Low range starts with its width, then the three colour levels and master, matching
        // the Low column of the XAML.
        bindingTextBoxValue_LowRangeWidth.Source = m_cna.CnaValueArray[m_cameraNo];
        bindingTextBoxValue_LowRangeWidth.Mode = BindingMode.OneWay;
        bindingTextBoxValue_LowRangeWidth.Converter = new ShortToNormalPaintDataConverter();
        BindingOperations.SetBinding(this.LowWidth.TextBoxControl, TextBox.TextProperty, bindingTextBoxValue_LowRangeWidth);

        MultiBinding bindingEnable_LowRangeWidth = new MultiBinding();
        AddBindingCollection(bindingEnable_LowRangeWidth.Bindings, "LowRangeWidth");
        bindingEnable_LowRangeWidth.Converter = new EnableMultiValueConverter();
        bindingEnable_LowRangeWidth.Mode = BindingMode.OneWay;
        BindingOperations.SetBinding(this.LowWidth, MsuAnalogItemControl.EnableProperty, bindingEnable_LowRangeWidth);

        // LowRed
        Binding bindingTextBoxValue_LowRangeRed = new Binding("LowRangeRed");
        bindingTextBoxValue_LowRangeRed.Source = m_cna.CnaValueArray[m_cameraNo];
        bindingTextBoxValue_LowRangeRed.Mode = BindingMode.OneWay;
        bindingTextBoxValue_LowRangeRed.Converter = new ShortToNormalPaintDataConverter();
        BindingOperations.SetBinding(this.LowRed.TextBoxControl, TextBox.TextProperty, bindingTextBoxValue_LowRangeRed);

        MultiBinding bindingEnable_LowRangeRed = new MultiBinding();
        AddBindingCollection(bindingEnable_LowRangeRed.Bindings, "LowRangeRed");
        bindingEnable_LowRangeRed.Converter = new EnableMultiValueConverter();
        bindingEnable_LowRangeRed.Mode = BindingMode.OneWay;
        BindingOperations.SetBinding(this.LowRed, MsuAnalogItemControl.EnableProperty, bindingEnable_LowRangeRed);

        // LowGreen
        Binding bindingTextBoxValue_LowRangeGreen = new Binding("LowRangeGreen");
        bindingTextBoxValue_LowRangeGreen.Source = m_cna.CnaValueArray[m_cameraNo];
        bindingTextBoxValue_LowRangeGreen.Mode = BindingMode.OneWay;
        bindingTextBoxValue_LowRangeGreen.Converter = new ShortToNormalPaintDataConverter();
        BindingOperations.SetBinding(this.LowGreen.TextBoxControl, TextBox.TextProperty, bindingTextBoxValue_LowRangeGreen);

        MultiBinding bindingEnable_LowRangeGreen = new MultiBinding();
        AddBindingCollection(bindingEnable_LowRangeGreen.Bindings, "LowRangeGreen");
        bindingEnable_LowRangeGreen.Converter = new EnableMultiValueConverter();
        bindingEnable_LowRangeGreen.Mode = BindingMode.OneWay;
        BindingOperations.SetBinding(this.LowGreen, MsuAnalogItemControl.EnableProperty, bindingEnable_LowRangeGreen);

        // LowBlue
        Binding bindingTextBoxValue_LowRangeBlue = new Binding("LowRangeBlue");
        bindingTextBoxValue_LowRangeBlue.Source = m_cna.CnaValueArray[m_cameraNo];
        bindingTextBoxValue_LowRangeBlue.Mode = BindingMode.OneWay;
        bindingTextBoxValue_LowRangeBlue.Converter = new ShortToNormalPaintDataConverter();
        BindingOperations.SetBinding(this.LowBlue.TextBoxControl, TextBox.TextProperty, bindingTextBoxValue_LowRangeBlue);

        MultiBinding bindingEnable_LowRangeBlue = new MultiBinding();
        AddBindingCollection(bindingEnable_LowRangeBlue.Bindings, "LowRangeBlue");
        bindingEnable_LowRangeBlue.Converter = new EnableMultiValueConverter();
        bindingEnable_LowRangeBlue.Mode = BindingMode.OneWay;
        BindingOperations.SetBinding(this.LowBlue, MsuAnalogItemControl.EnableProperty, bindingEnable_LowRangeBlue);

        // LowMaster
        Binding bindingTextBoxValue_LowRangeMaster = new Binding("LowRangeMaster");
        bindingTextBoxValue_LowRangeMaster.Source = m_cna.CnaValueArray[m_cameraNo];
        bindingTextBoxValue_LowRangeMaster.Mode = BindingMode.OneWay;
        bindingTextBoxValue_LowRangeMaster.Converter = new ShortToNormalPaintDataConverter();
        BindingOperations.SetBinding(this.LowMaster.TextBoxControl, TextBox.TextProperty, bindingTextBoxValue_LowRangeMaster);

        MultiBinding bindingEnable_LowRangeMaster = new MultiBinding();
        AddBindingCollection(bindingEnable_LowRangeMaster.Bindings, "LowRangeMaster");
        bindingEnable_LowRangeMaster.Converter = new EnableMultiValueConverter();
        bindingEnable_LowRangeMaster.Mode = BindingMode.OneWay;
        BindingOperations.SetBinding(this.LowMaster, MsuAnalogItemControl.EnableProperty, bindingEnable_LowRangeMaster);

        //FullRange
        Binding bindingStyle_FullRangeOn = new Binding("FullRangeOn");
        // The button style follows FullRangeOn through its own converter, so the button's look
        // tracks the stored on/off state; its Content stays as set in the XAML.
        bindingStyle_FullRangeOn.Source = m_cna.CnaValueArray[m_cameraNo];
        bindingStyle_FullRangeOn.Mode = BindingMode.OneWay;
        bindingStyle_FullRangeOn.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
        BindingOperations.SetBinding(this.buttonFullRange, CustomButton.StyleProperty, bindingStyle_FullRangeOn);

        MultiBinding bindingEnable_FullRangeOn = new MultiBinding();
        // Passing FullRangeOn as the sixth value makes the button's enable state re-evaluate
        // whenever the on/off property itself changes, not only when the camera state changes.
        AddBindingCollection(bindingEnable_FullRangeOn.Bindings, "FullRangeOn");
        bindingEnable_FullRangeOn.Converter = new EnableMultiValueConverter();
        bindingEnable_FullRangeOn.Mode = BindingMode.OneWay;
        BindingOperations.SetBinding(this.buttonFullRange, CustomButton.IsEnabledProperty, bindingEnable_FullRangeOn);

        //MiddleRange
        Binding bindingStyle_MiddleRangeOn = new Binding("MiddleRangeOn");
        // The Middle and Low buttons follow the same pattern with their own on/off property.
        bindingStyle_MiddleRangeOn.Source = m_cna.CnaValueArray[m_cameraNo];
        bindingStyle_MiddleRangeOn.Mode = BindingMode.OneWay;
        bindingStyle_MiddleRangeOn.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
        BindingOperations.SetBinding(this.buttonMiddleRange, CustomButton.StyleProperty, bindingStyle_MiddleRangeOn);

        MultiBinding bindingEnable_MiddleRangeOn = new MultiBinding();
        AddBindingCollection(bindingEnable_MiddleRangeOn.Bindings, "MiddleRangeOn");
        bindingEnable_MiddleRangeOn.Converter = new EnableMultiValueConverter();
        bindingEnable_MiddleRangeOn.Mode = BindingMode.OneWay;
        BindingOperations.SetBinding(this.buttonMiddleRange, CustomButton.IsEnabledProperty, bindingEnable_MiddleRangeOn);

        //LowRange
        Binding bindingStyle_LowRangeOn = new Binding("LowRangeOn");
        bindingStyle_LowRangeOn.Source = m_cna.CnaValueArray[m_cameraNo];
        bindingStyle_LowRangeOn.Mode = BindingMode.OneWay;
        bindingStyle_LowRangeOn.Converter = new CnaBoolValueToBlueCustomButtonStyleConverter();
        BindingOperations.SetBinding(this.buttonLowRange, CustomButton.StyleProperty, bindingStyle_LowRangeOn);

        MultiBinding bindingEnable_LowRangeOn = new MultiBinding();
        AddBindingCollection(bindingEnable_LowRangeOn.Bindings, "LowRangeOn");
        bindingEnable_LowRangeOn.Converter = new EnableMultiValueConverter();
        bindingEnable_LowRangeOn.Mode = BindingMode.OneWay;
        BindingOperations.SetBinding(this.buttonLowRange, CustomButton.IsEnabledProperty, bindingEnable_LowRangeOn);
      }
    }

    /// <summary>
    /// 有効無効状態のバインドを追加する
    /// </summary>
    /// <param name="bindings"></param>
    /// <param name="propertyName"></param>
    private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
    {
      // With a negative m_cameraNo nothing is added and the MultiBinding stays empty; SetCameraNo
      // only calls this after the same check, so every call in this file adds five or six
      // bindings.
      if (m_cameraNo >= 0)
      {
        // The state bindings below come first for every control and always in this order: Connect,
        // CameraPower, ReservePanelActive, Parallel, ReserveIrisMbActive. Example: for FullRed the
        // converter sees these at indexes 0 to 4 and FullRangeRed at index 5, so reordering them
        // changes what each index holds.
        Binding bindingEnable_Connect = new Binding("Connect");
        bindingEnable_Connect.Source = m_cna.CnaValueArray[m_cameraNo];
        bindingEnable_Connect.Mode = BindingMode.OneWay;
        bindings.Add(bindingEnable_Connect);

        // CameraPower is read from the same camera entry as the others, so all values in one
        // MultiBinding describe one camera.
        Binding bindingEnable__PowerAndPanelAndReservePanel = new Binding("CameraPower");
        bindingEnable__PowerAndPanelAndReservePanel.Source = m_cna.CnaValueArray[m_cameraNo];
        bindingEnable__PowerAndPanelAndReservePanel.Mode = BindingMode.OneWay;
        bindings.Add(bindingEnable__PowerAndPanelAndReservePanel);

        Binding bindingEnable_ReservePanelActive = new Binding("ReservePanelActive");
        bindingEnable_ReservePanelActive.Source = m_cna.CnaValueArray[m_cameraNo];
        bindingEnable_ReservePanelActive.Mode = BindingMode.OneWay;
        bindings.Add(bindingEnable_ReservePanelActive);

        // Parallel is the fourth value, at index 3.
        Binding bindingEnable_Parallel = new Binding("Parallel");
        bindingEnable_Parallel.Source = m_cna.CnaValueArray[m_cameraNo];
        bindingEnable_Parallel.Mode = BindingMode.OneWay;
        bindings.Add(bindingEnable_Parallel);

        // ReserveIrisMbActive is the fifth value, at index 4, and the last one shared by all
        // controls.
        Binding bindingEnable_ReserveIrisMbActive = new Binding("ReserveIrisMbActive");
        bindingEnable_ReserveIrisMbActive.Source = m_cna.CnaValueArray[m_cameraNo];
        bindingEnable_ReserveIrisMbActive.Mode = BindingMode.OneWay;
        bindings.Add(bindingEnable_ReserveIrisMbActive);

        // A null or empty name adds no sixth binding and leaves five values; every call in this
        // file passes a non-empty name.
        if (!String.IsNullOrEmpty(propertyName))
        {
          // This binding makes the converter run again whenever the control's own value changes.
          Binding bindingTextBoxValue_LightLevelCustomScene = new Binding(propertyName);
          bindingTextBoxValue_LightLevelCustomScene.Source = m_cna.CnaValueArray[m_cameraNo];
          bindingTextBoxValue_LightLevelCustomScene.Mode = BindingMode.OneWay;
          bindings.Add(bindingTextBoxValue_LightLevelCustomScene);
        }
      }
    }

    private void buttonFullRange_Click(object sender, RoutedEventArgs e)
    {
      // The App setting ButtonTrigger decides which of the two handlers for a button acts. In
      // Click mode only this handler sends and the mouse-down handler does nothing, so one press
      // never sends twice.
      if (((App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click)
      {
        SendFullRange();
      }
    }

    private void buttonFullRange_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      // Preview mouse-down runs before the button's own handling, so in MouseDown mode the command
      // goes out as soon as the left button is pressed.
      if (((App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down)
      {
        SendFullRange();
      }
    }

    private void SendFullRange()
    {
      // The two branches build different commands. When AllOn is true the panel sends an absolute
      // target equal to the opposite of the state it holds for this camera; otherwise it sends a
      // relative command with a false value and false as the first argument.
      if (m_cna.AllOn)
      {
        if (m_cameraNo >= 0)
        {
          // The absolute toggle needs a known current state: if no camera is selected or the
          // stored FullRangeOn is not marked valid, nothing is sent.
          if (m_cna.CnaValueArray[m_cameraNo].FullRangeOn.m_valid)
          {
            // Example: if FullRangeOn.m_value is true, this sends Absolute with false; a second
            // press sends true only after the stored value has become false.
            m_cna.SendFullRangeCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].FullRangeOn.m_value);
          }
        }
      }
      else
      {
        // No camera or validity check applies on this branch; the relative command is sent
        // whenever m_cna.AllOn is false.
        m_cna.SendFullRangeCom(false, CommandModifier.CM_REL, false);
      }
    }

    private void buttonMiddleRange_Click(object sender, RoutedEventArgs e)
    {
      // Same trigger rule as the Full Range button.
      if (((App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click)
      {
        SendMiddleRange();
      }
    }

    private void buttonMiddleRange_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      if (((App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down)
      {
        SendMiddleRange();
      }
    }

    private void SendMiddleRange()
    {
      // Same two branches as SendFullRange, reading MiddleRangeOn for the stored state and its
      // validity.
      if (m_cna.AllOn)
      {
        if (m_cameraNo >= 0)
        {
          if (m_cna.CnaValueArray[m_cameraNo].MiddleRangeOn.m_valid)
          {
            m_cna.SendMiddleRangeCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].MiddleRangeOn.m_value);
          }
        }
      }
      else
      {
        m_cna.SendMiddleRangeCom(false, CommandModifier.CM_REL, false);
      }
    }

    private void buttonLowRange_Click(object sender, RoutedEventArgs e)
    {
      if (((App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click)
      {
        SendLowRange();
      }
    }

    private void buttonLowRange_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      if (((App)Application.Current).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down)
      {
        SendLowRange();
      }
    }

    private void SendLowRange()
    {
      // Same two branches again, reading LowRangeOn for the stored state and its validity.
      if (m_cna.AllOn)
      {
        if (m_cameraNo >= 0)
        {
          if (m_cna.CnaValueArray[m_cameraNo].LowRangeOn.m_valid)
          {
            m_cna.SendLowRangeCom(true, CommandModifier.CM_ABS, !m_cna.CnaValueArray[m_cameraNo].LowRangeOn.m_value);
          }
        }
      }
      else
      {
        m_cna.SendLowRangeCom(false, CommandModifier.CM_REL, false);
      }
    }

    private void FullCurve_ChangeRel(short value)
    {
      // The analog item handlers all share one shape: they pass m_cna.AllOn through as the first
      // argument and choose Relative, Absolute or Clear. The short value is forwarded unchanged,
      // with no range check in this panel and no check of m_cameraNo.
      m_cna.SendFullRangeCurveCom(m_cna.AllOn, CommandModifier.CM_REL, value);
    }

    private void FullCurve_ChangeAbs(short value)
    {
      // Differs from FullCurve_ChangeRel only in the modifier; the value is sent as given under
      // Absolute.
      m_cna.SendFullRangeCurveCom(m_cna.AllOn, CommandModifier.CM_ABS, value);
    }

    private void FullCurve_Clear()
    {
      // Clear sends the modifier with a zero value.
      m_cna.SendFullRangeCurveCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0);
    }

    private void FullRed_ChangeRel(short value)
    {
      // The Full range colour levels use one send method per colour, each with the same three
      // modifiers.
      m_cna.SendFullRangeLevelRCom(m_cna.AllOn, CommandModifier.CM_REL, value);
    }

    private void FullRed_ChangeAbs(short value)
    {
      m_cna.SendFullRangeLevelRCom(m_cna.AllOn, CommandModifier.CM_ABS, value);
    }

    private void FullRed_Clear()
    {
      m_cna.SendFullRangeLevelRCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0);
    }

    private void FullGreen_ChangeRel(short value)
    {
      m_cna.SendFullRangeLevelGCom(m_cna.AllOn, CommandModifier.CM_REL, value);
    }

    private void FullGreen_ChangeAbs(short value)
    {
      m_cna.SendFullRangeLevelGCom(m_cna.AllOn, CommandModifier.CM_ABS, value);
    }

    private void FullGreen_Clear()
    {
      m_cna.SendFullRangeLevelGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0);
    }

    private void FullBlue_ChangeRel(short value)
    {
      m_cna.SendFullRangeLevelBCom(m_cna.AllOn, CommandModifier.CM_REL, value);
    }

    private void FullBlue_ChangeAbs(short value)
    {
      m_cna.SendFullRangeLevelBCom(m_cna.AllOn, CommandModifier.CM_ABS, value);
    }

    private void FullBlue_Clear()
    {
      m_cna.SendFullRangeLevelBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0);
    }

    private void FullMaster_ChangeRel(short value)
    {
      // Master has its own send method, separate from the three colour levels.
      m_cna.SendFullRangeLevelMCom(m_cna.AllOn, CommandModifier.CM_REL, value);
    }

    private void FullMaster_ChangeAbs(short value)
    {
      m_cna.SendFullRangeLevelMCom(m_cna.AllOn, CommandModifier.CM_ABS, value);
    }

    private void FullMaster_Clear()
    {
      m_cna.SendFullRangeLevelMCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0);
    }

    private void MiddleWidth_ChangeRel(short value)
    {
      // Width has its own send method; the Full range uses a curve command in this place instead.
      m_cna.SendMiddleRangeWidthCom(m_cna.AllOn, CommandModifier.CM_REL, value);
    }

    private void MiddleWidth_ChangeAbs(short value)
    {
      m_cna.SendMiddleRangeWidthCom(m_cna.AllOn, CommandModifier.CM_ABS, value);
    }

    private void MiddleWidth_Clear()
    {
      m_cna.SendMiddleRangeWidthCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0);
    }

    private void MiddleCenter_ChangeRel(short value)
    {
      // Center is sent only for the Middle range.
      m_cna.SendMiddleRangeCenterCom(m_cna.AllOn, CommandModifier.CM_REL, value);
    }

    private void MiddleCenter_ChangeAbs(short value)
    {
      m_cna.SendMiddleRangeCenterCom(m_cna.AllOn, CommandModifier.CM_ABS, value);
    }

    private void MiddleCenter_Clear()
    {
      m_cna.SendMiddleRangeCenterCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0);
    }

    private void MiddleRed_ChangeRel(short value)
    {
      m_cna.SendMiddleRangeLevelRCom(m_cna.AllOn, CommandModifier.CM_REL, value);
    }

    private void MiddleRed_ChangeAbs(short value)
    {
      m_cna.SendMiddleRangeLevelRCom(m_cna.AllOn, CommandModifier.CM_ABS, value);
    }

    private void MiddleRed_Clear()
    {
      m_cna.SendMiddleRangeLevelRCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0);
    }

    private void MiddleGreen_ChangeRel(short value)
    {
      m_cna.SendMiddleRangeLevelGCom(m_cna.AllOn, CommandModifier.CM_REL, value);
    }

    private void MiddleGreen_ChangeAbs(short value)
    {
      m_cna.SendMiddleRangeLevelGCom(m_cna.AllOn, CommandModifier.CM_ABS, value);
    }

    private void MiddleGreen_Clear()
    {
      m_cna.SendMiddleRangeLevelGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0);
    }

    private void MiddleBlue_ChangeRel(short value)
    {
      m_cna.SendMiddleRangeLevelBCom(m_cna.AllOn, CommandModifier.CM_REL, value);
    }

    private void MiddleBlue_ChangeAbs(short value)
    {
      m_cna.SendMiddleRangeLevelBCom(m_cna.AllOn, CommandModifier.CM_ABS, value);
    }

    private void MiddleBlue_Clear()
    {
      m_cna.SendMiddleRangeLevelBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0);
    }

    private void MiddleMaster_ChangeRel(short value)
    {
      m_cna.SendMiddleRangeLevelMCom(m_cna.AllOn, CommandModifier.CM_REL, value);
    }

    private void MiddleMaster_ChangeAbs(short value)
    {
      m_cna.SendMiddleRangeLevelMCom(m_cna.AllOn, CommandModifier.CM_ABS, value);
    }

    private void MiddleMaster_Clear()
    {
      m_cna.SendMiddleRangeLevelMCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0);
    }

    private void LowWidth_ChangeRel(short value)
    {
      // The Low range handlers mirror the Middle ones without a center.
      m_cna.SendLowRangeWidthCom(m_cna.AllOn, CommandModifier.CM_REL, value);
    }

    private void LowWidth_ChangeAbs(short value)
    {
      m_cna.SendLowRangeWidthCom(m_cna.AllOn, CommandModifier.CM_ABS, value);
    }

    private void LowWidth_Clear()
    {
      m_cna.SendLowRangeWidthCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0);
    }

    private void LowRed_ChangeRel(short value)
    {
      m_cna.SendLowRangeLevelRCom(m_cna.AllOn, CommandModifier.CM_REL, value);
    }

    private void LowRed_ChangeAbs(short value)
    {
      m_cna.SendLowRangeLevelRCom(m_cna.AllOn, CommandModifier.CM_ABS, value);
    }

    private void LowRed_Clear()
    {
      m_cna.SendLowRangeLevelRCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0);
    }

    private void LowGreen_ChangeRel(short value)
    {
      m_cna.SendLowRangeLevelGCom(m_cna.AllOn, CommandModifier.CM_REL, value);
    }

    private void LowGreen_ChangeAbs(short value)
    {
      m_cna.SendLowRangeLevelGCom(m_cna.AllOn, CommandModifier.CM_ABS, value);
    }

    private void LowGreen_Clear()
    {
      m_cna.SendLowRangeLevelGCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0);
    }

    private void LowBlue_ChangeRel(short value)
    {
      m_cna.SendLowRangeLevelBCom(m_cna.AllOn, CommandModifier.CM_REL, value);
    }

    private void LowBlue_ChangeAbs(short value)
    {
      m_cna.SendLowRangeLevelBCom(m_cna.AllOn, CommandModifier.CM_ABS, value);
    }

    private void LowBlue_Clear()
    {
      m_cna.SendLowRangeLevelBCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0);
    }

    private void LowMaster_ChangeRel(short value)
    {
      m_cna.SendLowRangeLevelMCom(m_cna.AllOn, CommandModifier.CM_REL, value);
    }

    private void LowMaster_ChangeAbs(short value)
    {
      m_cna.SendLowRangeLevelMCom(m_cna.AllOn, CommandModifier.CM_ABS, value);
    }

    private void LowMaster_Clear()
    {
      m_cna.SendLowRangeLevelMCom(m_cna.AllOn, CommandModifier.CM_CLEAR, 0);
    }

    /// <summary>
    /// Clearパネル。
    /// </summary>
    private void ClearPanel()
    {
      // The caption and message come from application resources by key; FindResource throws if a
      // key is missing, so both keys must exist in the app's resources.
      string panel = (String)App.Current.FindResource("AllClearCaption");
      // Any result other than OK sends nothing.
      if (MessageBoxBlackWindow.Show((String)App.Current.FindResource("AnalogClearPanelInquireMessage"), panel, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
      {
        // Clears the sixteen analog items one by one in a fixed order: Full curve and levels, then
        // Middle width, center and levels, then Low width and levels. The three range on/off
        // states are not cleared here.
        this.FullCurve_Clear();
        // Thread.Sleep blocks the calling thread: the 15 pauses of 18 ms hold it for about 270 ms
        // in total (15 × 18), and each pause spaces one Clear command from the next by at least 18
        // ms.
        System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
        this.FullRed_Clear();
        System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
        this.FullGreen_Clear();
        System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
        this.FullBlue_Clear();
        System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
        this.FullMaster_Clear();
        System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
        this.MiddleWidth_Clear();
        System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
        this.MiddleCenter_Clear();
        System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
        this.MiddleRed_Clear();
        System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
        this.MiddleGreen_Clear();
        System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
        this.MiddleBlue_Clear();
        System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
        this.MiddleMaster_Clear();
        System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
        this.LowWidth_Clear();
        System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
        this.LowRed_Clear();
        System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
        this.LowGreen_Clear();
        System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
        this.LowBlue_Clear();
        System.Threading.Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
        // No pause follows the last Clear, so the method returns right after sending it.
        this.LowMaster_Clear();
      }
    }
    #endregion   
  }
}
