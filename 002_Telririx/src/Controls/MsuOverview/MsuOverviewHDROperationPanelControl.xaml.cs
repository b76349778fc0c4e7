/*
 * Keeps one summary control per connected camera in a horizontal stack, sorted by camera number. A
 * single shared detail control sits right after the selected camera's summary, and that summary is
 * hidden while the detail is shown. Initialize must run first: it sizes the per-camera slot array
 * from the camera count and creates the detail control. SetupControl then brings the stack in line
 * with the connection state, and Uninitialize tears everything down so Initialize can run again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telririx.Common.CnaClassLibrary;
using Telririx.Msupc1;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview
{
  public partial class MsuOverviewHDROperationPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
  {
    #region INotifyPropertyChanged メンバ
    public event PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// Raises PropertyChanged with the given name, which must match the property exactly or
    /// bindings on it won't refresh; does nothing when no handler is attached.
    /// </summary>
    private void NotifyChanged(string property)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(property));
      }
    }
    #endregion

    #region IOverviewPanel メンバ

    public OverviewId PanelId
    {
      get { return OverviewId.PI_OVERVIEW_HDR_OPERATION; }
    }

    public bool IsInitializedPanel
    {
      get;
      internal set;
    }

    /// <summary>
    /// Returns the field's array itself rather than a copy, so a caller changing its elements
    /// changes this panel's commands.
    /// </summary>
    public CommandId[] ScanCommands
    {
      get
      {
        return m_scan_commands;
      }
    }

    public int BasisCameraNo
    {
      get
      {
        return m_basisCameraNo;
      }

      set
      {
        m_basisCameraNo = value;
        NotifyChanged("BasisCameraNo");
      }
    }

    /// <summary>
    /// Setting this only records the number and notifies, even when the value is unchanged; the
    /// detail view moves only on the next SetupControl call.
    /// </summary>
    public int SelectCameraNo
    {
      get
      {
        return m_selectCameraNo;
      }

      set
      {
        m_selectCameraNo = value;
        NotifyChanged("SelectCameraNo");
      }
    }

    /// <summary>
    /// Runs once until Uninitialize; a second call while initialized keeps the first Cnalib and
    /// callback. Every slot stays null until SetupControl fills it.
    /// </summary>
    public void Initialize(Cnalib cna, ClickDelegate clicked)
    {
      if (IsInitializedPanel == false)
      {
        m_cna = cna;
        m_clicked = clicked;

        m_controls = new IOverviewCtrl[m_cna.CameraCount];
        m_ctrl = new MsuOverviewHDROperationParameterControl();
        m_ctrl.Initialize(cna);
        IsInitializedPanel = true;
      }
    }
    public void Uninitialize()
    {
      if (IsInitializedPanel == true)
      {
        m_cna = null;
        m_clicked = null;

        // Children are cleared before the controls are uninitialized, so none of them stays in the
        // visual tree.
        spOvw.Children.Clear();

        if (m_ctrl != null)
        {
          if (m_ctrl.IsInitializedPrmCtrl)
          {
            m_ctrl.Uninitialize();
          }
          m_ctrl = null;
        }

        if (m_controls != null)
        {
          foreach (IOverviewCtrl ctrl in m_controls)
          {
            if (ctrl != null)
            {
              ctrl.Uninitialize();
            }
          }
          m_controls = null;
        }

        IsInitializedPanel = false;
      }
    }

    /// <summary>
    /// Does nothing before Initialize. It can be called repeatedly: a slot that already holds a
    /// control is kept, so no camera gets a second one.
    /// </summary>
    public void SetupControl()
    {
      if (IsInitializedPanel == true)
      {
        App app = (App)App.Current;
        for (int i = 0; i < m_cna.CameraCount; i++)
        {
          // Slot i holds camera i + 1, and CnaValueArray is read by camera number, so for i = 0
          // the connection flag comes from CnaValueArray[1].
          int num = i + 1;
          if (m_cna.CnaValueArray[num].Connect == true)
          {
            // When OverviewSelect is false, every connected camera gets a control; otherwise only
            // cameras whose OverviewCameraVisiblity entry at the same zero-based slot has
            // m_visible set.
            if (app.OverviewSelect == false)
            {
              if (m_controls[i] == null)
              {
                IOverviewCtrl ctrl = new MsuOverviewHDROperationControl();
                m_controls[i] = ctrl;
                m_controls[i].CameraNo = num;
                m_controls[i].SetClickCallback(m_clicked);
                InsertControl(ctrl);
              }
            }
            else if (m_controls[i] == null && app.OverviewCameraVisiblity[i].m_visible == true)
            {
              IOverviewCtrl ctrl = new MsuOverviewHDROperationControl();
              m_controls[i] = ctrl;
              m_controls[i].CameraNo = num;
              m_controls[i].SetClickCallback(m_clicked);
              InsertControl(ctrl);
            }
            // Runs on every call while the selected camera is connected, so the detail view keeps
            // following that camera's summary after inserts.
            if (num == SelectCameraNo)
            {
              SetOverviewParameterControl(num);
            }
          }
          else
          {
            // A disconnected selected camera loses the detail view, and camera number 0 marks it
            // as unbound; the GetCameraNo() > 0 check skips removal when it is already unbound.
            if (num == SelectCameraNo && m_ctrl.GetCameraNo() > 0)
            {
              spOvw.Children.Remove(m_ctrl);
              m_ctrl.SetCameraNo(0);
              foreach (UIElement child in spOvw.Children)
              {
                IOverviewCtrl other = child as IOverviewCtrl;
                if (other != null && !other.Visible)
                {
                  other.Visible = true;
                }
              }
            }
            // The slot is nulled, so a later reconnect creates a fresh control.
            if (m_controls[i] != null)
            {
              spOvw.Children.Remove(m_controls[i] as MsuOverviewHDROperationControl);
              m_controls[i].Uninitialize();
              m_controls[i] = null;
            }
          }
        }
        // Every remaining control is initialized again on each call, including ones created
        // earlier, and receives this panel as the second argument.
        foreach (IOverviewCtrl ctrl in m_controls)
        {
          if (ctrl != null)
          {
            ctrl.Initialize(m_cna, this);
          }
        }
      }
    }

    /// <summary>
    /// Keeps the stack sorted by inserting before the first child with a larger camera number,
    /// skipping children that aren't IOverviewCtrl. With cameras 1, 3 and 5 present, camera 4 goes
    /// in at index 2; camera 6 finds no larger number and is appended.
    /// </summary>
    private void InsertControl(IOverviewCtrl ctrl)
    {
      bool inserted = false;
      for (int index = 0; index < spOvw.Children.Count; index++)
      {
        IOverviewCtrl temp = spOvw.Children[index] as IOverviewCtrl;
        if (temp != null && temp.CameraNo > ctrl.CameraNo)
        {
          spOvw.Children.Insert(index, (UIElement)ctrl);
          inserted = true;
          break;
        }
      }
      if (inserted == false)
      {
        spOvw.Children.Add((UIElement)ctrl);
      }
    }

    /// <summary>
    /// Returns null for a number outside 1 to 96, beyond the slot array, or for a camera with no
    /// control. With eight cameras, cam_no 9 fails 8 &lt; 8 and gives null.
    /// </summary>
    public IOverviewCtrl GetControl(int cam_no)
    {
      if (1 <= cam_no && cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT && cam_no - 1 < m_controls.Count())
      {
        return m_controls[cam_no - 1];
      }
      return null;
    }

    /// <summary>
    /// Builds nine rows in the same order as m_scan_commands, each starting with its quoted label
    /// and gaining one quoted cell per camera that has a control. Cameras without a control add no
    /// cell: with controls for cameras 1 and 3 only, each row has two value cells, and the second
    /// belongs to camera 3.
    /// </summary>
    public string[] GetExportOverviewData()
    {
      string[] result = new string[9];
      result[0] = "\"HDR Black Compression\"";
      result[1] = "\"HDR Setup HDR Black Offset\"";
      result[2] = "\"HDR Setup SDR Gain\"";
      result[3] = "\"HDR Knee\"";
      result[4] = "\"HDR Knee Knee Point\"";
      result[5] = "\"HDR Knee Knee Slope\"";
      result[6] = "\"HDR White Clip\"";
      result[7] = "\"HDR White Clip Master\"";
      result[8] = "\"HDR Black Clip\"";
      for (int cam_no = 0; cam_no < m_controls.Count(); cam_no++)
      {
        if (m_controls[cam_no] != null)
        {
          MsuOverviewHDROperationControl mc = (MsuOverviewHDROperationControl)m_controls[cam_no];

          result[0] += string.Format(",\"{0}\"", mc.HDRBlackCompressionOn.Content);
          result[1] += string.Format(",\"{0}\"", mc.HDRBlackOffset.Content);
          result[2] += string.Format(",\"{0}\"", mc.HDRSDRGain.Content);
          result[3] += string.Format(",\"{0}\"", mc.HDRKneeOn.Content);
          result[4] += string.Format(",\"{0}\"", mc.HDRKneePoint.Content);
          result[5] += string.Format(",\"{0}\"", mc.HDRKneeSlope.Content);
          result[6] += string.Format(",\"{0}\"", mc.HDRWhiteClipOn.Content);
          result[7] += string.Format(",\"{0}\"", mc.HDRWhiteClipLevel.Content);
          result[8] += string.Format(",\"{0}\"", mc.HDRBlackClipOn.Content);
        }
      }
      return result;
    }
    #endregion

    #region プロパティ.

    /// <summary>
    /// Each basis-value setter below stores the string and raises notification under its own
    /// property name, even when the value is unchanged.
    /// </summary>
    public String BasisValueHDRBlackOffset
    {
      get
      {
        return m_basisValueHDRBlackOffset;
      }

      set
      {
        m_basisValueHDRBlackOffset = value;
        NotifyChanged("BasisValueHDRBlackOffset");
      }
    }

    public String BasisValueHDRSDRGain
    {
      get
      {
        return m_basisValueHDRSDRGain;
      }

      set
      {
        m_basisValueHDRSDRGain = value;
        NotifyChanged("BasisValueHDRSDRGain");
      }
    }

    public String BasisValueHDRTargetWhite
    {
      get
      {
        return m_basisValueHDRTargetWhite;
      }

      set
      {
        m_basisValueHDRTargetWhite = value;
        NotifyChanged("BasisValueHDRTargetWhite");
      }
    }

    public String BasisValueHDRKneeOn
    {
      get
      {
        return m_basisValueHDRKneeOn;
      }

      set
      {
        m_basisValueHDRKneeOn = value;
        NotifyChanged("BasisValueHDRKneeOn");
      }
    }

    public String BasisValueHDRKneePoint
    {
      get
      {
        return m_basisValueHDRKneePoint;
      }

      set
      {
        m_basisValueHDRKneePoint = value;
        NotifyChanged("BasisValueHDRKneePoint");
      }
    }

    public String BasisValueHDRKneeSlope
    {
      get
      {
        return m_basisValueHDRKneeSlope;
      }

      set
      {
        m_basisValueHDRKneeSlope = value;
        NotifyChanged("BasisValueHDRKneeSlope");
      }
    }

    public String BasisValueHDRWhiteClipOn
    {
      get
      {
        return m_basisValueHDRWhiteClipOn;
      }

      set
      {
        m_basisValueHDRWhiteClipOn = value;
        NotifyChanged("BasisValueHDRWhiteClipOn");
      }
    }

    public String BasisValueHDRWhiteClipLevel
    {
      get
      {
        return m_basisValueHDRWhiteClipLevel;
      }

      set
      {
        m_basisValueHDRWhiteClipLevel = value;
        NotifyChanged("BasisValueHDRWhiteClipLevel");
      }
    }

    public String BasisValueHDRBlackCompressionOn
    {
      get
      {
        return m_basisValueHDRBlackCompressionOn;
      }

      set
      {
        m_basisValueHDRBlackCompressionOn = value;
        NotifyChanged("BasisValueHDRBlackCompressionOn");
      }
    }

    public String BasisValueHDRBlackClipOn
    {
      get
      {
        return m_basisValueHDRBlackClipOn;
      }

      set
      {
        m_basisValueHDRBlackClipOn = value;
        NotifyChanged("BasisValueHDRBlackClipOn");
      }
    }

    #endregion

    #region フィールド.

    private IOverviewCtrl[] m_controls;
    private Cnalib m_cna;
    private ClickDelegate m_clicked;
    private MsuOverviewHDROperationParameterControl m_ctrl;
    private string m_basisValueHDRBlackOffset;
    private string m_basisValueHDRSDRGain;
    private string m_basisValueHDRTargetWhite;
    private string m_basisValueHDRKneeOn;
    private string m_basisValueHDRKneePoint;
    private string m_basisValueHDRKneeSlope;
    private string m_basisValueHDRWhiteClipOn;
    private string m_basisValueHDRWhiteClipLevel;
    private string m_basisValueHDRBlackCompressionOn;
    private string m_basisValueHDRBlackClipOn;

    /// <summary>
    /// The values in the order of the rows of GetExportOverviewData; the on/off rows have no
    /// CommandId of their own.
    /// </summary>
    private CommandId[] m_scan_commands = {   
                                              CommandId.CMDID_HDRBLACKOFFSET,
                                              CommandId.CMDID_HDRSDRGAIN,
                                              CommandId.CMDID_HDRKNEEPOINT,
                                              CommandId.CMDID_HDRKNEESLOPE,
                                              CommandId.CMDID_HDRWHITECLIPLEVEL,
                                              CommandId.CMDID_HDRTARGETWHITE,
                                              CommandId.CMDID_CHUSWITCH9D,
  };

    /// <summary>
    /// 基準カメラのカメラ番号.
    /// </summary>
    private int m_basisCameraNo = -1;
    /// <summary>
    /// 設定済パラメータを表示するカメラのカメラ番号.
    /// </summary>
    private int m_selectCameraNo = -1;
    #endregion

    public MsuOverviewHDROperationPanelControl()
    {
      InitializeComponent();
    }

    #region メソッド.
    /// <summary>
    /// Hides the summary for cam_no and marks the position just after it for the detail view. It
    /// also makes every other summary visible, so a previously selected camera reappears. If that
    /// summary is already hidden, insert stays -1 and nothing moves.
    /// </summary>
    private void SetOverviewParameterControl(int cam_no)
    {
      int insert = -1;
      for (int index = 0; index < spOvw.Children.Count; index++)
      {
        IOverviewCtrl temp = spOvw.Children[index] as IOverviewCtrl;
        if (temp != null)
        {
          if (temp.CameraNo == cam_no)
          {
            if (temp.Visible == true)
            {
              temp.Visible = false;
              insert = index + 1;
            }
          }
          else
          {
            if (temp.Visible == false)
            {
              temp.Visible = true;
            }
          }
        }
      }
      if (insert >= 0)
      {
        int remove = spOvw.Children.IndexOf(m_ctrl);
        if (remove >= 0)
        {
          // Removing the detail view from before the insert point shifts later children left by
          // one. With [c1, c2, detail, c3] and camera 3 selected, insert is 4 and remove is 2, so
          // insert drops to 3 and the result is [c1, c2, c3, detail].
          if (remove < insert)
          {
            insert--;
          }
          spOvw.Children.RemoveAt(remove);
        }
        m_ctrl.SetCameraNo(cam_no);
        spOvw.Children.Insert(insert, m_ctrl);
      }
    }
    #endregion
  }
}
