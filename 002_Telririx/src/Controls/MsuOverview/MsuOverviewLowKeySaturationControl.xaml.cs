/*
 * Shows one camera's low key saturation on/off, range and level as three labels bound to that
 * camera's entry in the Cnalib value array, and keeps them in step with a shared panel's basis
 * camera. Initialize, which needs CameraNo set first, gives each label's Foreground a converter
 * fed by the label text, the panel's matching basis value and the panel's BasisCameraNo. It also
 * mirrors each label's Content into a string dependency property of this control. When a mirrored
 * value or BasisCameraNo changes and this control's camera is the basis camera, SetBasisValue
 * writes the label text back to the panel, where every control's Foreground multi-binding reads
 * it. Uninitialize drops the panel, data source and click callback and clears every binding.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Telririx.Common;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview
{
  /// <summary>
  /// MsuOverviewLowKeySaturationControl.xaml の相互作用ロジック
  /// </summary>
  public partial class MsuOverviewLowKeySaturationControl : UserControl, IOverviewCtrl
  {
    /// <summary>
    /// Data source supplied by Initialize; SetBindingToData binds the labels to its CnaValueArray
    /// entry at index m_cameraNo. Null before Initialize and after Uninitialize.
    /// </summary>
    private Cnalib m_cna;
    /// <summary>
    /// Shared panel that supplies BasisCameraNo and the BasisValue properties, and receives the
    /// values written by SetBasisValue, which casts it to MsuOverviewLowKeySaturationPanelControl.
    /// </summary>
    private IOverviewPanel m_panel;

    #region Publics
    public MsuOverviewLowKeySaturationControl()
    {
      InitializeComponent();
    }

    public OverviewId PanelId
    {
      get { return OverviewId.PI_OVERVIEW_LOW_KEY_SATURATION; }
    }

    /// <summary>
    /// Index into CnaValueArray for this control. Set it before Initialize, because Initialize
    /// reads it as the converter parameter and SetBindingToData reads it; setting it later rebinds
    /// nothing.
    /// </summary>
    public int CameraNo
    {
      get { return m_cameraNo; }
      set { m_cameraNo = value; }
    }

    /// <summary>
    /// Local copy of the panel's BasisCameraNo, kept by OnBasisCameraNoChanged; -1 until the
    /// binding delivers a value.
    /// </summary>
    public int BasisCameraNo
    {
      get { return m_basisCameraNo; }
    }

    /// <summary>
    /// Set true at the end of Initialize and false at the end of Uninitialize; both methods use it
    /// as a guard.
    /// </summary>
    public bool IsInitializedControl { get; internal set; }

    /// <summary>
    /// False uses Hidden rather than Collapsed, so the control keeps its layout space.
    /// </summary>
    public bool Visible
    {
      get { return this.Visibility == System.Windows.Visibility.Visible; }
      set
      {
        if (value)
          this.Visibility = System.Windows.Visibility.Visible;
        else
          this.Visibility = System.Windows.Visibility.Hidden;
      }
    }

    public void Initialize(Cnalib cna, IOverviewPanel panel)
    {
      // A second call returns at once, so the bindings are made only once per
      // Initialize/Uninitialize pair.
      if (IsInitializedControl)
        return;

      m_cna = cna;
      m_panel = panel;

      {
        // Binding BasisCameraNoProperty to the panel runs OnBasisCameraNoChanged whenever the
        // panel switches basis camera, and once right away if the panel's value is not the default
        // -1.
        Binding binding = new Binding();
        binding.Mode = BindingMode.OneWay;
        binding.Source = m_panel;
        binding.Path = new PropertyPath("BasisCameraNo");
        BindingOperations.SetBinding(this, MsuOverviewLowKeySaturationControl.BasisCameraNoProperty, binding);
      }
      {
        // The on/off label's Foreground depends on its own text, the panel's basis on/off text and
        // the panel's basis camera. ConverterParameter boxes CameraNo as it is now, so a later
        // CameraNo change is not seen by the converter. The Range and LowKeySat blocks below
        // follow the same pattern.
        MultiBinding multi = new MultiBinding();
        multi.Converter = new OverviewContentForegroundConverter();
        multi.ConverterParameter = this.CameraNo;
        multi.Mode = BindingMode.OneWay;
        {
          Binding binding1 = new Binding();
          binding1.Mode = BindingMode.OneWay;
          binding1.Source = this.LowKeySatOnOff;
          binding1.Path = new PropertyPath("Content");
          multi.Bindings.Add(binding1);
        }
        {
          Binding binding2 = new Binding();
          binding2.Mode = BindingMode.OneWay;
          binding2.Source = m_panel;
          binding2.Path = new PropertyPath("BasisValueLowKeySatOnOff");
          multi.Bindings.Add(binding2);
        }
        {
          Binding binding3 = new Binding();
          binding3.Mode = BindingMode.OneWay;
          binding3.Source = m_panel;
          binding3.Path = new PropertyPath("BasisCameraNo");
          multi.Bindings.Add(binding3);
        }
        BindingOperations.SetBinding(this.LowKeySatOnOff, Control.ForegroundProperty, multi);
      }
      {
        // Mirrors the label text into LowKeySatOnOffValueProperty so that its change callback can
        // push new text to the panel. This is set up before SetBindingToData, so the first data
        // value already goes through it.
        Binding binding = new Binding();
        binding.Source = this.LowKeySatOnOff;
        binding.Mode = BindingMode.OneWay;
        binding.Path = new PropertyPath("Content");
        BindingOperations.SetBinding(this, MsuOverviewLowKeySaturationControl.LowKeySatOnOffValueProperty, binding);
      }
      {
        MultiBinding multi = new MultiBinding();
        multi.Converter = new OverviewContentForegroundConverter();
        multi.ConverterParameter = this.CameraNo;
        multi.Mode = BindingMode.OneWay;
        {
          Binding binding1 = new Binding();
          binding1.Mode = BindingMode.OneWay;
          binding1.Source = this.Range;
          binding1.Path = new PropertyPath("Content");
          multi.Bindings.Add(binding1);
        }
        {
          Binding binding2 = new Binding();
          binding2.Mode = BindingMode.OneWay;
          binding2.Source = m_panel;
          binding2.Path = new PropertyPath("BasisValueRange");
          multi.Bindings.Add(binding2);
        }
        {
          Binding binding3 = new Binding();
          binding3.Mode = BindingMode.OneWay;
          binding3.Source = m_panel;
          binding3.Path = new PropertyPath("BasisCameraNo");
          multi.Bindings.Add(binding3);
        }
        BindingOperations.SetBinding(this.Range, Control.ForegroundProperty, multi);
      }
      {
        Binding binding = new Binding();
        binding.Source = this.Range;
        binding.Mode = BindingMode.OneWay;
        binding.Path = new PropertyPath("Content");
        BindingOperations.SetBinding(this, MsuOverviewLowKeySaturationControl.RangeValueProperty, binding);
      }
      {
        MultiBinding multi = new MultiBinding();
        multi.Converter = new OverviewContentForegroundConverter();
        multi.ConverterParameter = this.CameraNo;
        multi.Mode = BindingMode.OneWay;
        {
          Binding binding1 = new Binding();
          binding1.Mode = BindingMode.OneWay;
          binding1.Source = this.LowKeySat;
          binding1.Path = new PropertyPath("Content");
          multi.Bindings.Add(binding1);
        }
        {
          Binding binding2 = new Binding();
          binding2.Mode = BindingMode.OneWay;
          binding2.Source = m_panel;
          binding2.Path = new PropertyPath("BasisValueLowKeySat");
          multi.Bindings.Add(binding2);
        }
        {
          Binding binding3 = new Binding();
          binding3.Mode = BindingMode.OneWay;
          binding3.Source = m_panel;
          binding3.Path = new PropertyPath("BasisCameraNo");
          multi.Bindings.Add(binding3);
        }
        BindingOperations.SetBinding(this.LowKeySat, Control.ForegroundProperty, multi);
      }
      {
        Binding binding = new Binding();
        binding.Source = this.LowKeySat;
        binding.Mode = BindingMode.OneWay;
        binding.Path = new PropertyPath("Content");
        BindingOperations.SetBinding(this, MsuOverviewLowKeySaturationControl.LowKeySatValueProperty, binding);
      }

      // Label texts are bound last, after the mirror and foreground bindings exist, so the first
      // values reach both.
      this.SetBindingToData();

      this.IsInitializedControl = true;
    }

    public void Uninitialize()
    {
      // Nothing to undo if Initialize has not run.
      if (!IsInitializedControl)
        return;

      // Fields are reset before the bindings are cleared. Clearing resets BasisCameraNoProperty to
      // -1 and the mirrored strings to empty, and because m_panel is already null the resulting
      // SetBasisValue calls do nothing, so the panel's basis values are not overwritten with empty
      // text.
      this.m_clicked = null;
      this.m_cna = null;
      this.m_panel = null;
      this.m_cameraNo = -1;
      this.m_basisCameraNo = -1;

      if (BindingOperations.IsDataBound(this, MsuOverviewLowKeySaturationControl.BasisCameraNoProperty))
        BindingOperations.ClearBinding(this, MsuOverviewLowKeySaturationControl.BasisCameraNoProperty);

      if (BindingOperations.IsDataBound(this.LowKeySatOnOff, Control.ForegroundProperty))
        BindingOperations.ClearBinding(this.LowKeySatOnOff, Control.ForegroundProperty);
      if (BindingOperations.IsDataBound(this, MsuOverviewLowKeySaturationControl.LowKeySatOnOffValueProperty))
        BindingOperations.ClearBinding(this, MsuOverviewLowKeySaturationControl.LowKeySatOnOffValueProperty);

      if (BindingOperations.IsDataBound(this.Range, Control.ForegroundProperty))
        BindingOperations.ClearBinding(this.Range, Control.ForegroundProperty);
      if (BindingOperations.IsDataBound(this, MsuOverviewLowKeySaturationControl.RangeValueProperty))
        BindingOperations.ClearBinding(this, MsuOverviewLowKeySaturationControl.RangeValueProperty);

      if (BindingOperations.IsDataBound(this.LowKeySat, Control.ForegroundProperty))
        BindingOperations.ClearBinding(this.LowKeySat, Control.ForegroundProperty);
      if (BindingOperations.IsDataBound(this, MsuOverviewLowKeySaturationControl.LowKeySatValueProperty))
        BindingOperations.ClearBinding(this, MsuOverviewLowKeySaturationControl.LowKeySatValueProperty);

      // With m_cameraNo now -1, this only clears the three label Content bindings and binds
      // nothing new.
      this.SetBindingToData();

      this.IsInitializedControl = false;
    }

    public void SetClickCallback(ClickDelegate clicked)
    {
      // Replaces any earlier callback rather than adding to it; passing null removes it.
      this.m_clicked = clicked;
    }
    #endregion

    #region Privates
    private int m_cameraNo = -1;
    private int m_basisCameraNo = -1;
    private event ClickDelegate m_clicked;

    private void FireClicked()
    {
      // Passes this control to the callback; does nothing when no callback is set.
      if (m_clicked != null)
        m_clicked(this);
    }

    private void SetBindingToData()
    {
      // Old Content bindings are cleared first, so a rebind leaves one source per label, and when
      // no camera or data source is present the labels stay unbound.
      if (BindingOperations.IsDataBound(this.LowKeySatOnOff, Label.ContentProperty))
        BindingOperations.ClearBinding(this.LowKeySatOnOff, Label.ContentProperty);
      if (BindingOperations.IsDataBound(this.Range, Label.ContentProperty))
        BindingOperations.ClearBinding(this.Range, Label.ContentProperty);
      if (BindingOperations.IsDataBound(this.LowKeySat, Label.ContentProperty))
        BindingOperations.ClearBinding(this.LowKeySat, Label.ContentProperty);

      if (m_cameraNo >= 0 && m_cna != null)
      {
        {
          // Each block binds one label to one property of this camera's entry, through a converter
          // that produces the text SetBasisValue later casts to string.
          Binding binding = new Binding();
          binding.Source = m_cna.CnaValueArray[m_cameraNo];
          binding.Path = new PropertyPath("LowkeysatOn");
          binding.Mode = BindingMode.OneWay;
          binding.Converter = new CnaBoolValueToStringConverter();
          BindingOperations.SetBinding(this.LowKeySatOnOff, Label.ContentProperty, binding);
        }
        {
          Binding binding = new Binding();
          binding.Source = m_cna.CnaValueArray[m_cameraNo];
          binding.Path = new PropertyPath("LowkeysatRange");
          binding.Mode = BindingMode.OneWay;
          binding.Converter = new ByteToRangeConverter();
          BindingOperations.SetBinding(this.Range, Label.ContentProperty, binding);
        }
        {
          Binding binding = new Binding();
          binding.Source = m_cna.CnaValueArray[m_cameraNo];
          binding.Path = new PropertyPath("LowkeysatLevel");
          binding.Mode = BindingMode.OneWay;
          binding.Converter = new ShortToNormalPaintDataConverter();
          BindingOperations.SetBinding(this.LowKeySat, Label.ContentProperty, binding);
        }
      }
    }

    private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
    {
      // The comparison skips the push when the field already matches. One case is Uninitialize,
      // which sets the field to -1 before clearing the binding back to -1. On a real change, all
      // three values are offered to the panel with gi null.
      var it = (MsuOverviewLowKeySaturationControl)obj;
      var basisCameraNo = (int)obj.GetValue(MsuOverviewLowKeySaturationControl.BasisCameraNoProperty);
      if (it.m_basisCameraNo != basisCameraNo)
      {
        it.m_basisCameraNo = basisCameraNo;
        it.SetBasisValue();
      }
    }

    /// <summary>基準値設定関数</summary>
    private void SetBasisValue(int? gi = null)
    {
      // Only the control whose camera is the panel's basis camera writes basis values. gi null
      // pushes all three labels, while a mirrored property's GlobalIndex pushes just its own
      // label; for example, a new range text on the basis camera updates only BasisValueRange.
      if (this.m_panel != null && m_basisCameraNo == this.m_cameraNo)
      {
        if (gi == null || gi == MsuOverviewLowKeySaturationControl.LowKeySatOnOffValueProperty.GlobalIndex)
          ((MsuOverviewLowKeySaturationPanelControl)m_panel).BasisValueLowKeySatOnOff = (string)this.LowKeySatOnOff.Content;
        if (gi == null || gi == MsuOverviewLowKeySaturationControl.RangeValueProperty.GlobalIndex)
          ((MsuOverviewLowKeySaturationPanelControl)m_panel).BasisValueRange = (string)this.Range.Content;
        if (gi == null || gi == MsuOverviewLowKeySaturationControl.LowKeySatValueProperty.GlobalIndex)
          ((MsuOverviewLowKeySaturationPanelControl)m_panel).BasisValueLowKeySat = (string)this.LowKeySat.Content;
      }
    }
    #endregion

    /// <summary>
    /// The default of -1 matches m_basisCameraNo's initial value, so no camera counts as basis
    /// until the panel binding supplies one.
    /// </summary>
    public static readonly DependencyProperty BasisCameraNoProperty =
      DependencyProperty.Register(
          "BasisCameraNo"
        , typeof(int)
        , typeof(MsuOverviewLowKeySaturationControl)
        , new PropertyMetadata(-1, OnBasisCameraNoChanged));

    /// <summary>
    /// Each mirrored string property passes its own GlobalIndex to SetBasisValue, so a change in
    /// one label updates only the matching panel basis value.
    /// </summary>
    public static readonly DependencyProperty LowKeySatOnOffValueProperty =
      DependencyProperty.Register(
          "LowKeySatOnOffValue"
        , typeof(string)
        , typeof(MsuOverviewLowKeySaturationControl)
        , new PropertyMetadata(string.Empty, (sender, e) => { ((MsuOverviewLowKeySaturationControl)sender).SetBasisValue(e.Property.GlobalIndex); }));

    public static readonly DependencyProperty RangeValueProperty =
      DependencyProperty.Register(
          "RangeValue"
        , typeof(string)
        , typeof(MsuOverviewLowKeySaturationControl)
        , new PropertyMetadata(string.Empty, (sender, e) => { ((MsuOverviewLowKeySaturationControl)sender).SetBasisValue(e.Property.GlobalIndex); }));

    public static readonly DependencyProperty LowKeySatValueProperty =
      DependencyProperty.Register(
          "LowKeySatValue"
        , typeof(string)
        , typeof(MsuOverviewLowKeySaturationControl)
        , new PropertyMetadata(string.Empty, (sender, e) => { ((MsuOverviewLowKeySaturationControl)sender).SetBasisValue(e.Property.GlobalIndex); }));

    private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      FireClicked();
      // Marking the preview event handled keeps ordinary mouse-up handlers on this control and its
      // children from running after the click callback.
      e.Handled = true;
    }
  }
}
