/*
 * Holds 32 saturation scene controls in a fixed array whose order mirrors the children of the
 * spScn stack panel, with each control's SceneNo equal to its index plus one. SceneCount decides
 * how many leading controls are shown and exported. MoveControl reorders the array and the panel
 * together, so lookup, visibility and export all follow on-screen order. CheckVariant passes one
 * chosen scene to every control.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telririx.Common.MiniSceneIF;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuMiniSceneSaturationPanel
{
  /// <summary>
  /// MsuMiniSceneSaturationPanelControl.xaml の相互作用ロジック
  /// </summary>
  public partial class MsuMiniSceneSaturationPanelControl : UserControl, IMiniScenePanel
  {
    /// <summary>
    /// Only the SceneCount setter changes this, and it keeps the value between 0 and 32.
    /// </summary>
    private int m_sceneCount = 0;

    /// <summary>
    /// シーンパネル ID の取得
    /// </summary>
    public MiniSceneId PanelId
    {
      get { return MiniSceneId.PI_SCENE_SATURATION; }
    }

    /// <summary>
    /// Scene の数
    /// </summary>
    public int SceneCount
    {
      get { return m_sceneCount; }
      set
      {
        // Values outside 0 to 32 are ignored, leaving the count and visibility unchanged.
        if (0 <= value && value <= (int)SettingLimit.SL_MAX_SCENE_COUNT)
        {
          m_sceneCount = value;

          // Every slot is visited so lowering the count hides scenes shown earlier; a count of 3
          // shows indices 0 to 2 and hides 3 to 31.
          for (int i = 0; i < (int)SettingLimit.SL_MAX_SCENE_COUNT; i++)
          {
            if (i < m_sceneCount)
            {
              // Sceneの表示
              m_controls[i].Visible = true;
            }
            else
            {
              // Sceneの非表示
              m_controls[i].Visible = false;
            }
          }
        }
      }
    }

    /// <summary>
    /// 個別シーンのインターフェース取得
    /// </summary>
    /// <param name="scn_no"></param>
    /// <returns></returns>
    public IMiniScene GetControl(int scn_no)
    {
      // Scene numbers here are 1-based, unlike MoveControl's 0-based positions; other numbers give
      // null.
      if (1 <= scn_no && scn_no <= (int)SettingLimit.SL_MAX_SCENE_COUNT)
      {
        return m_controls[scn_no - 1];
      }

      return null;
    }

    /// <summary>
    /// シーン位置の移動
    /// </summary>
    /// <param name="from"></param>
    /// <param name="to"></param>
    /// <returns></returns>
    public bool MoveControl(int from, int to)
    {
      // Equal or out-of-range positions return false and change nothing.
      if (0 <= from && from < m_controls.Length &&
            0 <= to && to < m_controls.Length &&
            from != to)
      {
        if (from < to)
        {
          // 上から下
          IMiniScene refer = m_controls[from];
          // With from 1 and to 3, [A,B,C,D] becomes [A,C,D,D], then B goes to slot 3, giving
          // [A,C,D,B] renumbered 2, 3, 4.
          Array.Copy(m_controls, from + 1, m_controls, from, to - from);
          m_controls[to] = refer;
          for (int i = from; i <= to; i++)
          {
            m_controls[i].SceneNo = (i + 1);
          }
        }
        else
        {
          // 下から上
          IMiniScene refer = m_controls[from];
          // Shifts the scenes from to through from-1 down one slot, freeing position to for the
          // moved scene.
          Array.Copy(m_controls, to, m_controls, to + 1, from - to);
          m_controls[to] = refer;
          for (int i = to; i <= from; i++)
          {
            m_controls[i].SceneNo = (i + 1);
          }
        }

        // パネルの表示位置移動
        UIElementCollection child = spScn.Children;
        // The panel child moves the same way as the array, so on-screen order keeps matching
        // m_controls.
        UIElement elem = child[from];
        child.RemoveAt(from);
        child.Insert(to, elem);

        return true;
      }

      return false;
    }

    /// <summary>
    /// 使用シーンのバリアントチェック
    /// </summary>
    /// <param name="scn_no">バリアント不可設定を行ったScene番号</param>
    public void CheckVariant(int scn_no)
    {
      IMiniScene scn = null;
      // An out-of-range number leaves scn null, and every scene still receives the call with null.
      if (0 < scn_no && scn_no <= m_controls.Length)
      {
        scn = m_controls[scn_no - 1];
      }

      foreach (IMiniScene mc in m_controls)
      {
        if (mc != null)
        {
          mc.CheckVariant(scn);
        }
      }
    }

    /// <summary>
    /// シーンパネルコントロールの配列
    /// </summary>
    private IMiniScene[] m_controls = new IMiniScene[(int)SettingLimit.SL_MAX_SCENE_COUNT];

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public MsuMiniSceneSaturationPanelControl()
    {
      this.InitializeComponent();

      // 内部のSceneの初期化
      m_controls[0] = Scene1;
      m_controls[1] = Scene2;
      m_controls[2] = Scene3;
      m_controls[3] = Scene4;
      m_controls[4] = Scene5;
      m_controls[5] = Scene6;
      m_controls[6] = Scene7;
      m_controls[7] = Scene8;
      m_controls[8] = Scene9;
      m_controls[9] = Scene10;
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

      for (int i = 0; i < m_controls.Count(); i++)
      {
        m_controls[i].SceneNo = (i + 1);
      }
    }

    public string[] GetExportSceneData()
    {
      string[] ls_Line = new string[2];
      ls_Line[0] = "\"Saturation\"";
      ls_Line[1] = "\"Saturation\"";

      for (int idx = 0; idx < this.SceneCount; idx++)
      {
        ls_Line[0] = ls_Line[0] + string.Format(",\"{0}\"", ((MsuMiniSceneSaturation.MsuMiniSceneSaturationControl)(m_controls[idx])).Satbtn.Content);
        ls_Line[1] = ls_Line[1] + string.Format(",\"{0}\"", ((MsuMiniSceneSaturation.MsuMiniSceneSaturationControl)(m_controls[idx])).Saturation.Content);
      }

      return ls_Line;
    }
  }
}
