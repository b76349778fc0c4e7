/*
 * Shows one camera's five gamma table values in a panel and keeps each field's text and enabled
 * state current through WPF bindings to that camera's entry in the Cnalib value array. Initialize
 * stores the Cnalib and SetCameraNo points the panel at a camera: it first clears the old
 * bindings, then rebuilds them on the UI thread. Each field is enabled by a multi-value converter
 * that sees the camera's state flags plus the field's own value. CopyPanel reads the current valid
 * values of the shown camera, packs them into command buffers and resends those buffers to each
 * selected connected camera.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Controls.MsuNormalItem;
using Telririx.Msupc1;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Telririx.Controls.MsuOverview
{
  public partial class MsuOverviewGammaTableParameterControl : UserControl, ICommandPanel
  {
    /// <summary>
    /// Set by Initialize and cleared by Uninitialize, so repeated calls to either one return early.
    /// </summary>
    public bool IsInitializedPrmCtrl { get; internal set; }

    /// <summary>
    /// Null until Initialize runs and again after Uninitialize; every binding and send goes through
    /// it.
    /// </summary>
    private Cnalib m_cna = null;

    /// <summary>
    /// -1 means no camera; every binding block and CopyPanel checks for a value of 0 or more before
    /// indexing CnaValueArray.
    /// </summary>
    private int m_cameraNo = -1;

    #region コンストラクタ・デストラクタ
    public MsuOverviewGammaTableParameterControl()
    {
      this.InitializeComponent();
    }
    #endregion

    #region ICommandPanel メンバ
 
    /// <summary>
    /// Stores the Cnalib, disables the five fields and hides their labels; no bindings are made
    /// until SetCameraNo is called with a camera of 0 or more.
    /// </summary>
    public void Initialize( Cnalib cna )
    {
      if ( this.IsInitializedPrmCtrl == true ){
        return;
      }

      this.m_cna = cna;
      
      this.GammaType.Enable = false;
      this.Standard.Enable  = false;
      this.Hyper.Enable     = false;
      this.Special.Enable   = false;
      this.User.Enable      = false;

      this.GammaType.LabelControl.Visibility = Visibility.Collapsed;
      this.Standard.LabelControl.Visibility  = Visibility.Collapsed;
      this.Hyper.LabelControl.Visibility     = Visibility.Collapsed;
      this.Special.LabelControl.Visibility   = Visibility.Collapsed;
      this.User.LabelControl.Visibility      = Visibility.Collapsed;

      this.IsInitializedPrmCtrl = true;
    }

    /// <summary>
    /// Calls SetCameraNo(-1), which clears every binding and leaves all fields disabled; the -1
    /// guards stop the queued binding work from using the Cnalib that has just been set to null.
    /// </summary>
    public void Uninitialize()
    {
      if ( this.IsInitializedPrmCtrl == false ){
        return;
      }

      this.m_cna = null;
      this.SetCameraNo(-1);
      this.IsInitializedPrmCtrl = false;
    }

    public Cnalib GetCna()
    {
      return this.m_cna;
    }

    public string GetPanelName()
    {
      return "Gamma Table";
    }

    public PanelId GetPanelId()
    {
      return PanelId.PI_OVERVIEW_GAMMA_TABLE;
    }

    public int GetCameraNo()
    {
      return this.m_cameraNo;
    }

    /// <summary>
    /// Disabling first means a field stays off while it has no binding, so a switch to another
    /// camera never shows the old camera's enabled state.
    /// </summary>
    public void SetCameraNo( int cameraNo )
    {
      this.m_cameraNo = cameraNo;

      this.GammaType.Enable = false;
      this.Standard.Enable = false;
      this.Hyper.Enable = false;
      this.Special.Enable = false;
      this.User.Enable = false;

      //bindingの解除
      //SetBindingはこれ以上増やしたくない為解除だけ 
      if (BindingOperations.IsDataBound(this.GammaType.TextBoxControl, TextBox.TextProperty))
      {
        // Text and Enable bindings are cleared field by field, only where one exists, because
        // SetBinding below builds a new source each time.
        BindingOperations.ClearBinding(this.GammaType.TextBoxControl, TextBox.TextProperty);
      }
      if (BindingOperations.IsDataBound(this.GammaType, MsuNormalItemControl.EnableProperty))
      {
        BindingOperations.ClearBinding(this.GammaType, MsuNormalItemControl.EnableProperty);
      }
      if (BindingOperations.IsDataBound(this.Standard.TextBoxControl, TextBox.TextProperty))
      {
        BindingOperations.ClearBinding(this.Standard.TextBoxControl, TextBox.TextProperty);
      }
      if (BindingOperations.IsDataBound(this.Standard, MsuNormalItemControl.EnableProperty))
      {
        BindingOperations.ClearBinding(this.Standard, MsuNormalItemControl.EnableProperty);
      }
      if (BindingOperations.IsDataBound(this.Hyper.TextBoxControl, TextBox.TextProperty))
      {
        BindingOperations.ClearBinding(this.Hyper.TextBoxControl, TextBox.TextProperty);
      }
      if (BindingOperations.IsDataBound(this.Hyper, MsuNormalItemControl.EnableProperty))
      {
        BindingOperations.ClearBinding(this.Hyper, MsuNormalItemControl.EnableProperty);
      }
      if (BindingOperations.IsDataBound(this.Special.TextBoxControl, TextBox.TextProperty))
      {
        BindingOperations.ClearBinding(this.Special.TextBoxControl, TextBox.TextProperty);
      }
      if (BindingOperations.IsDataBound(this.Special, MsuNormalItemControl.EnableProperty))
      {
        BindingOperations.ClearBinding(this.Special, MsuNormalItemControl.EnableProperty);
      }
      if (BindingOperations.IsDataBound(this.User.TextBoxControl, TextBox.TextProperty))
      {
        BindingOperations.ClearBinding(this.User.TextBoxControl, TextBox.TextProperty);
      }
      if (BindingOperations.IsDataBound(this.User, MsuNormalItemControl.EnableProperty))
      {
        BindingOperations.ClearBinding(this.User, MsuNormalItemControl.EnableProperty);
      }


      // The work item marshals each binding build onto the UI thread with Dispatcher.Invoke,
      // because the controls can only be changed there; the five fields are bound one after
      // another in separate invokes.
      ThreadPool.QueueUserWorkItem
      (  (object obj) => 
        {
          //GammaType
          this.Dispatcher.Invoke
          ( () => 
            {
              // m_cameraNo is read when this block runs, so a later SetCameraNo(-1) leaves the
              // field unbound and disabled.
              if (m_cameraNo >= 0)
              {
                // OneWay binding: the text follows the camera value, and edits in the box are
                // never written back to it.
                Binding bindingGammaType = new Binding("GammatableType");
                bindingGammaType.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bindingGammaType.Mode = BindingMode.OneWay;
                bindingGammaType.Converter = new CnaByteValueToGammaTableTypeConverter();
                BindingOperations.SetBinding(this.GammaType.TextBoxControl, TextBox.TextProperty, bindingGammaType);

                // The Enable binding combines the camera's state flags with this field's own
                // value, all passed to EnableMultiValueConverter in the order set by
                // AddBindingCollection.
                MultiBinding multiBindingGammaType = new MultiBinding();
                Collection<BindingBase> gammaTypeBindings = multiBindingGammaType.Bindings;
                this.AddBindingCollection( gammaTypeBindings, "GammatableType" );
                multiBindingGammaType.Converter = new EnableMultiValueConverter();
                multiBindingGammaType.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.GammaType, MsuNormalItemControl.EnableProperty, multiBindingGammaType);
              }
            }
          );
          //Standard
          this.Dispatcher.Invoke
          ( () => 
            {
              if (m_cameraNo >= 0)
              {
                // The other four fields use the decimal string converter instead of the gamma
                // table type converter; the rest of each block matches the GammaType block.
                Binding bingingGamtableStandard = new Binding("GammatableStandard");
                bingingGamtableStandard.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bingingGamtableStandard.Mode = BindingMode.OneWay;
                bingingGamtableStandard.Converter = new CnaByteValueToDecStringConverter();
                BindingOperations.SetBinding(this.Standard.TextBoxControl, TextBox.TextProperty, bingingGamtableStandard);

                MultiBinding multiBindingGammaType = new MultiBinding();
                Collection<BindingBase> gammaTypeBindings = multiBindingGammaType.Bindings;
                this.AddBindingCollection( gammaTypeBindings, "GammatableStandard" );
                multiBindingGammaType.Converter = new EnableMultiValueConverter();
                multiBindingGammaType.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Standard, MsuNormalItemControl.EnableProperty, multiBindingGammaType);
              }
            }
          );
          //Hyper
          this.Dispatcher.Invoke
          ( () => 
            {
              if (m_cameraNo >= 0)
              {
                Binding bingingGamtableHyper = new Binding("GammatableHyper");
                bingingGamtableHyper.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bingingGamtableHyper.Mode = BindingMode.OneWay;
                bingingGamtableHyper.Converter = new CnaByteValueToDecStringConverter();
                BindingOperations.SetBinding(this.Hyper.TextBoxControl, TextBox.TextProperty, bingingGamtableHyper);

                MultiBinding multiBindingGammaType = new MultiBinding();
                Collection<BindingBase> gammaTypeBindings = multiBindingGammaType.Bindings;
                this.AddBindingCollection( gammaTypeBindings, "GammatableHyper" );
                multiBindingGammaType.Converter = new EnableMultiValueConverter();
                multiBindingGammaType.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Hyper, MsuNormalItemControl.EnableProperty, multiBindingGammaType);
              }
            }
          );
          //Speical
          this.Dispatcher.Invoke
          ( () => 
            {
              if (m_cameraNo >= 0)
              {
                Binding bingingGamtableSpecial = new Binding("GammatableSpecial");
                bingingGamtableSpecial.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bingingGamtableSpecial.Mode = BindingMode.OneWay;
                bingingGamtableSpecial.Converter = new CnaByteValueToDecStringConverter();
                BindingOperations.SetBinding(this.Special.TextBoxControl, TextBox.TextProperty, bingingGamtableSpecial);

                MultiBinding multiBindingGammaType = new MultiBinding();
                Collection<BindingBase> gammaTypeBindings = multiBindingGammaType.Bindings;
                this.AddBindingCollection( gammaTypeBindings, "GammatableSpecial" );
                multiBindingGammaType.Converter = new EnableMultiValueConverter();
                multiBindingGammaType.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.Special, MsuNormalItemControl.EnableProperty, multiBindingGammaType);
              }
            }
          );
          //User
          this.Dispatcher.Invoke
          ( () => 
            {
              if (m_cameraNo >= 0)
              {
                Binding bingingGamtableUser = new Binding("GammatableUser");
                bingingGamtableUser.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
                bingingGamtableUser.Mode = BindingMode.OneWay;
                bingingGamtableUser.Converter = new CnaByteValueToDecStringConverter();
                BindingOperations.SetBinding(this.User.TextBoxControl, TextBox.TextProperty, bingingGamtableUser);

                MultiBinding multiBindingGammaType = new MultiBinding();
                Collection<BindingBase> gammaTypeBindings = multiBindingGammaType.Bindings;
                this.AddBindingCollection( gammaTypeBindings, "GammatableUser" );
                multiBindingGammaType.Converter = new EnableMultiValueConverter();
                multiBindingGammaType.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this.User, MsuNormalItemControl.EnableProperty, multiBindingGammaType);
              }
            }
          );

        }
      );
    }

    /// <summary>
    /// Adds the bindings in a fixed order: Connect, CameraPower, ReservePanelActive, Parallel,
    /// ReserveIrisMbActive, then the field property. The converter receives its values in that
    /// order, so reordering them changes which flag it reads.
    /// </summary>
    private void AddBindingCollection( Collection<BindingBase> bindings, string propertyName)
    {
      if (m_cameraNo >= 0)
      {
        // With m_cameraNo below 0 nothing is added and the MultiBinding is left with no bindings.
        Binding bindingconnect = new Binding("Connect");
        bindingconnect.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
        bindingconnect.Mode = BindingMode.OneWay;
        bindings.Add( bindingconnect );

        Binding bindingCameraPower = new Binding("CameraPower");
        bindingCameraPower.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
        bindingCameraPower.Mode = BindingMode.OneWay;
        bindings.Add( bindingCameraPower );
    
        Binding bindingReservePanelActive = new Binding("ReservePanelActive");
        bindingReservePanelActive.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
        bindingReservePanelActive.Mode = BindingMode.OneWay;
        bindings.Add( bindingReservePanelActive );
  
        Binding bindingParallel = new Binding("Parallel");
        bindingParallel.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
        bindingParallel.Mode = BindingMode.OneWay;
        bindings.Add( bindingParallel );

        Binding bindingReserveIrisMbActive = new Binding("ReserveIrisMbActive");
        bindingReserveIrisMbActive.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
        bindingReserveIrisMbActive.Mode = BindingMode.OneWay;
        bindings.Add( bindingReserveIrisMbActive );

        // A null or empty name gives five bindings, with no field value.
        if ( string.IsNullOrEmpty( propertyName ) == false )
        {
          Binding bindingProperty = new Binding(propertyName);
          bindingProperty.Source = this.m_cna.CnaValueArray[this.m_cameraNo];
          bindingProperty.Mode = BindingMode.OneWay;
          bindings.Add( bindingProperty );
        }
      }
    }

    //  ちょっと微妙だが
    private void GammaType_ChangeRel(short value)
    {
      // Every camera addressed by AllOn gets byte 128 when value is positive and byte 64 when it
      // is zero or negative; the size of value is ignored.
      if (value > 0) {
        this.m_cna.SendGammatableTypeCom(this.m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null, false);
      }
      else {
        this.m_cna.SendGammatableTypeCom(this.m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null, false);
      }
    }
    /// <summary>
    /// Standard, Hyper, Special and User follow the GammaType pattern, each with its own send
    /// method.
    /// </summary>
    private void Standard_ChangeRel(short value)
    {
      if (value > 0) {
        this.m_cna.SendGammatableStandardCom(this.m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null, false);
      }
      else {
        this.m_cna.SendGammatableStandardCom(this.m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null, false);
      }
    }
    private void Hyper_ChangeRel(short value)
    {
      if (value > 0) {
        this.m_cna.SendGammatableHyperCom(this.m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null, false);
      }
      else {
        this.m_cna.SendGammatableHyperCom(this.m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null, false);
      }
    }
    private void Special_ChangeRel(short value)
    {
      if (value > 0) {
        this.m_cna.SendGammatableSpecialCom(this.m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null, false);
      }
      else {
        this.m_cna.SendGammatableSpecialCom(this.m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null, false);
      }
    }
    private void User_ChangeRel(short value)
    {
      if (value > 0) {
        this.m_cna.SendGammatableUserCom(this.m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.INC_COM_DATA, null, false);
      }
      else {
        this.m_cna.SendGammatableUserCom(this.m_cna.AllOn, CommandModifier.CM_ABS, (byte)CommandBitMask.DEC_COM_DATA, null, false);
      }
    }

    /// <summary>
    /// Copies the shown camera's gamma table settings to the cameras picked in a modal dialog; the
    /// sending runs on a thread-pool thread so the UI is not held up by the delays between sends.
    /// </summary>
    private void CopyPanel()
    {
      App app = (App)System.Windows.Application.Current;

      if (this.m_cameraNo >= 0) {
        OverviewCopyToWindow overviewCopyToWindow = new OverviewCopyToWindow(this.m_cameraNo, m_cna);
        overviewCopyToWindow.Owner = app.MainWindow;
        overviewCopyToWindow.ShowInTaskbar = false;
        overviewCopyToWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        // ShowDialog returns a nullable bool; a closed or cancelled dialog gives false, and
        // nothing is sent.
        if (overviewCopyToWindow.ShowDialog().GetValueOrDefault()) {
          int[] cams = overviewCopyToWindow.OverviewCopyToCheckOn;
          // An empty or null selection ends the copy before any thread is started.
          if (cams == null || cams.Count() <= 0) {
            return;
          }

          Cnalib srcCna = m_cna;
          int srcCameraNo = m_cameraNo;
          ThreadPool.QueueUserWorkItem((object obj) => {
            Cnalib m_cna = srcCna;
            int m_cameraNo = srcCameraNo;
            List<byte[]> coms = new List<byte[]>();

            // If the source camera is not connected no buffers are built, coms stays empty and the
            // method returns below.
            if (m_cna.CnaValueArray[m_cameraNo].Connect) {
              // Commands build up in a 61-byte buffer; the code treats com[0] as its fill marker,
              // with 0 meaning the buffer is empty.
              byte[] com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
              com[0] = 0;

              // Only values marked m_valid are copied, so a field the camera has not reported is
              // left unchanged on the targets.
              if (m_cna.CnaValueArray[m_cameraNo].GammatableType.m_valid) {
                // While the send call returns false and com[0] is above 0, the loop stores the
                // current buffer and retries the same command into a new empty buffer. For
                // example, if the buffer fills during Hyper, the Type and Standard buffer is
                // stored and Hyper goes into the next one.
                while (!m_cna.SendGammatableTypeCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].GammatableType.m_value, com, false) && com[0] > 0) {
                  this.AddComsAndNewCom(coms, ref com);
                }
              }
              if (m_cna.CnaValueArray[m_cameraNo].GammatableStandard.m_valid) {
                while (!m_cna.SendGammatableStandardCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].GammatableStandard.m_value, com, false) && com[0] > 0) {
                  this.AddComsAndNewCom(coms, ref com);
                }
              }
              if (m_cna.CnaValueArray[m_cameraNo].GammatableHyper.m_valid) {
                while (!m_cna.SendGammatableHyperCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].GammatableHyper.m_value, com, false) && com[0] > 0) {
                  this.AddComsAndNewCom(coms, ref com);
                }
              }
              if (m_cna.CnaValueArray[m_cameraNo].GammatableSpecial.m_valid) {
                while (!m_cna.SendGammatableSpecialCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].GammatableSpecial.m_value, com, false) && com[0] > 0) {
                  this.AddComsAndNewCom(coms, ref com);
                }
              }
              if (m_cna.CnaValueArray[m_cameraNo].GammatableUser.m_valid) {
                while (!m_cna.SendGammatableUserCom((AddressModifier)m_cameraNo, CommandModifier.CM_ABS, m_cna.CnaValueArray[m_cameraNo].GammatableUser.m_value, com, false) && com[0] > 0) {
                  this.AddComsAndNewCom(coms, ref com);
                }
              }
              // The last buffer is never full, so it is only added here, and only if something was
              // written to it.
              if (com[0] > 0) {
                coms.Add(com);
              }
            }

            // Also reached when no field was valid.
            if (coms.Count() <= 0) {
              return;
            }

            // The source camera and any disconnected target are skipped; the source is checked
            // again here because it can disconnect while the buffers are built. With cams {0,2,3},
            // source 2 and two buffers, four sends are made: two to camera 0 and two to camera 3.
            foreach (int num in cams) {
              if (num != m_cameraNo && m_cna.CnaValueArray[m_cameraNo].Connect && m_cna.CnaValueArray[num].Connect) {
                foreach (byte[] com2 in coms) {
                  if (com2 != null) {
                    // The same stored buffers are reused for every target, so byte 3 is rewritten
                    // with each target's number before its send; the byte cast keeps only the low
                    // 8 bits of num.
                    com2[3] = (byte)num;
                    m_cna.SendCom(com2);
                    // A 50 ms wait after every buffer, so a copy of n buffers to k cameras takes
                    // at least n×k×50 ms.
                    System.Threading.Thread.Sleep(50);
                  }
                }
              }
            }

          });
        }
      }
    }

    /// <summary>
    /// The ref parameter lets the caller's loop carry on with the new buffer, while the filled one
    /// stays in coms.
    /// </summary>
    private void AddComsAndNewCom( List<byte[]> coms, ref byte[] com)
    {
      coms.Add(com);
      // The new buffer starts with com[0] at 0, so the copy loop treats it as empty.
      com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
      com[0] = 0;
    }

    #endregion //ICommandPanel

  }
}
