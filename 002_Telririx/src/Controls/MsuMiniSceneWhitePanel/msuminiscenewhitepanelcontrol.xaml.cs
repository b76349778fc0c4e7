/*
 * Holds 32 white-balance mini scenes declared in XAML and keeps them in an array whose order
 * matches the StackPanel's children, numbering each scene by its slot. SceneCount shows the first
 * N scenes and hides the rest. MoveControl reorders the array, the scene numbers and the children
 * together. GetExportSceneData turns the visible scenes into four CSV rows.
 */
using System;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

using Telririx.Common.MiniSceneIF;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuMiniSceneWhitePanel {
  /// <summary>
  /// MsuMiniSceneWhitePanelControl.xaml の相互作用ロジック
  /// </summary>
  public partial class MsuMiniSceneWhitePanelControl : UserControl, IMiniScenePanel {
    /// <summary>
    /// Slot i holds the scene numbered i+1, and the constructor fills all 32 slots, so later code
    /// indexes the array without null checks.
    /// </summary>
    private IMiniScene[] m_controls = new IMiniScene [(int)SettingLimit.SL_MAX_SCENE_COUNT];

    public MiniSceneId PanelId { get { return MiniSceneId.PI_SCENE_WHITE; } }

    private int m_sceneCount;
    public int SceneCount {
      get {
        return m_sceneCount;
      }
      set {
        // Values outside 0 to 32 are ignored and leave visibility unchanged; a value of 5 shows
        // slots 0 to 4 and hides slots 5 to 31.
        if (0 <= value && value <= (int)SettingLimit.SL_MAX_SCENE_COUNT) {
          m_sceneCount = value;
          for (int i = 0; i < (int)SettingLimit.SL_MAX_SCENE_COUNT; i++) {
            if (i < m_sceneCount) {
              m_controls [i].Visible = true;
            }
            else {
              m_controls [i].Visible = false;
            }
          }
        }
      }
    }

    /// <summary>
    /// Takes a 1-based scene number, so 1 returns slot 0, and anything outside 1 to 32 returns
    /// null.
    /// </summary>
    public IMiniScene GetControl(int scn_no) {
      if (1 <= scn_no && scn_no <= (int)SettingLimit.SL_MAX_SCENE_COUNT) {
        return m_controls [scn_no -1];
      }
      return null;
    }

    /// <summary>
    /// From and to are 0-based slots. Moving 1 to 3 on A,B,C,D shifts C and D left and puts B at
    /// slot 3, giving A,C,D,B, then renumbers slots 1 to 3 as scenes 2 to 4. A backward move shifts
    /// the scenes right instead.
    /// </summary>
    public bool MoveControl(int from, int to) {
      if (0 <= from && from < m_controls.Length &&
          0 <= to   && to   < m_controls.Length &&
          from != to) {
        if (from < to) {
          IMiniScene tmp = m_controls [from];
          Array.Copy(m_controls, from+1, m_controls, from, to - from);
          m_controls [to] = tmp;
          for (int i = from; i <= to; i++) m_controls [i].SceneNo = i+1;
        }
        else {
          IMiniScene tmp = m_controls [from];
          Array.Copy(m_controls, to, m_controls, to+1, from - to);
          m_controls [to] = tmp;
          for (int i = to; i <= from; i++) m_controls [i].SceneNo = i+1;
        }

        // The same remove-and-insert on the panel's children keeps the on-screen order in step
        // with the array. Because the child is removed first, index to refers to the shortened
        // list, which gives the same result as the array shift.
        var c = spScn.Children;
        var control = c [from];
        c.RemoveAt(from);
        c.Insert(to, control);
        return true;
      }
      return false;
    }

    public void CheckVariant(int scn_no) {
      IMiniScene pm = null;
      // A number outside 1 to 32 leaves pm null, and every scene is still checked against null.
      if (0 < scn_no && scn_no <= m_controls.Length) {
        pm = m_controls [scn_no - 1];
      }
      foreach (IMiniScene ms in m_controls) {
        if (ms != null) {
          ms.CheckVariant(pm);
        }
      }
    }

    public MsuMiniSceneWhitePanelControl() {
      InitializeComponent();
      m_controls[ 0] = Scene1;
      m_controls[ 1] = Scene2;
      m_controls[ 2] = Scene3;
      m_controls[ 3] = Scene4;
      m_controls[ 4] = Scene5;
      m_controls[ 5] = Scene6;
      m_controls[ 6] = Scene7;
      m_controls[ 7] = Scene8;
      m_controls[ 8] = Scene9;
      m_controls[ 9] = Scene10;
      m_controls[10] = Scene11;
      m_controls[11] = Scene12;
      m_controls[12] = Scene13;
      m_controls[13] = Scene14;
      m_controls[14] = Scene15;
      m_controls[15] = Scene16;
      m_controls[16] = Scene17;
      m_controls[17] = Scene18;
      m_controls[18] = Scene19;
      m_controls[19] = Scene20;
      m_controls[20] = Scene21;
      m_controls[21] = Scene22;
      m_controls[22] = Scene23;
      m_controls[23] = Scene24;
      m_controls[24] = Scene25;
      m_controls[25] = Scene26;
      m_controls[26] = Scene27;
      m_controls[27] = Scene28;
      m_controls[28] = Scene29;
      m_controls[29] = Scene30;
      m_controls[30] = Scene31;
      m_controls[31] = Scene32;

      for (int i = 0; i < m_controls.Count(); i++) {
        m_controls[i].SceneNo = i +1;
      }
    }

    public string[] GetExportSceneData() {
      string[] dat = new string [4];

      dat[0] = "\"White ATW\"";
      dat[1] = "\"White R\"";
      dat[2] = "\"White G\"";
      dat[3] = "\"White B\"";

      // Exports only the first SceneCount slots, in their current order. With two scenes, the R
      // row is its quoted header followed by two comma-separated quoted values.
      for (int i = 0; i < SceneCount; i++) {
        dat[0] += String.Format(",\"{0}\"", ((MsuMiniSceneWhite.MsuMiniSceneWhiteControl)m_controls [i]).Atw.Content);
        dat[1] += String.Format(",\"{0}\"", ((MsuMiniSceneWhite.MsuMiniSceneWhiteControl)m_controls [i]).Red.Content);
        dat[2] += String.Format(",\"{0}\"", ((MsuMiniSceneWhite.MsuMiniSceneWhiteControl)m_controls [i]).Green.Content);
        dat[3] += String.Format(",\"{0}\"", ((MsuMiniSceneWhite.MsuMiniSceneWhiteControl)m_controls [i]).Blue.Content);
      }

      return dat;
    }
  }
}
