/*
 * Keeps 32 scene master-gain controls declared in the stack panel, plus an array whose order
 * mirrors the panel's children, so index i in the array is always the control shown at row i with
 * scene number i + 1. The constructor fills that array in layout order and numbers the scenes.
 * SceneCount shows only the first N array slots. MoveControl reorders the array and the visual
 * children together and renumbers the shifted range. CheckVariant and the export walk the array in
 * its current order, so moved scenes appear in their new positions.
 */
namespace Telririx.Controls.MsuMiniSceneMasterGainPanel;

using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telririx.Common.MiniSceneIF;
using Telririx.Controls.MsuMiniSceneMasterGain;
using Telririx.Common.CnaClassLibrary;

/// <summary>MsuMiniSceneMasterGainPanelControl.xaml の相互作用ロジック</summary>
public partial class MsuMiniSceneMasterGainPanelControl : UserControl, IMiniScenePanel {

    /// <summary>シーン数</summary>
    private int m_sceneCount;

    /// <summary>パネルID</summary>
    public MiniSceneId PanelId {
        get { return MiniSceneId.PI_SCENE_MASTER_GAIN; }
    }

    /// <summary>
    /// シーン数を取得/設定する
    /// </summary>
    public int SceneCount {
        get { return m_sceneCount; }
        set {
            // Values outside 0..32 are ignored, leaving the count and visibility unchanged; for
            // example, 5 shows array slots 0–4, whichever controls now sit there.
            if(0 <= value && value <= (int)SettingLimit.SL_MAX_SCENE_COUNT) {
                this.m_sceneCount = value;
                for(int i = 0; i < (int)SettingLimit.SL_MAX_SCENE_COUNT; i++) {
                    if(i < this.m_sceneCount) {
                        this.m_controls[i].Visible = true;
                    } else {
                        this.m_controls[i].Visible = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// シーンコントロールを取得する
    /// </summary>
    /// <param name="scn_no">指定シーン</param>
    /// <returns>ミニサイズパネル用シーンインターフェース</returns>
    public IMiniScene GetControl(int scn_no) {
        // scn_no is 1-based here, unlike MoveControl's 0-based indices; anything outside 1..32
        // yields null.
        if(1 <= scn_no && scn_no <= (int)SettingLimit.SL_MAX_SCENE_COUNT) {
            return this.m_controls[scn_no - 1];
        } else {
            return null;
        }
    }

    /// <summary>
    /// シーンコントロールの表示順番を変更する
    /// </summary>
    /// <param name="from">移動元シーン（０始まり）</param>
    /// <param name="to">移動先シーン（０始まり）</param>
    /// <returns>true:正常終了 false:異常終了</returns>
    public bool MoveControl(int from, int to) {
        // Out-of-range or same-index requests return false and change nothing.
        if(0 <= from && from < this.m_controls.Length && 0 <= to && to <  this.m_controls.Length && from != to) {
            // Worked example with from=1, to=3: [A,B,C,D] copies slots 2..3 down to 1..2, giving
            // [A,C,D,D], then slot 3 = B, giving [A,C,D,B]; slots 1–3 are renumbered 2, 3, 4.
            // Array.Copy handles the overlapping ranges correctly.
            if(from < to) {
                // 移動元を保存
                IMiniScene wkIScene = this.m_controls[from];

                // 移動元から移動先までを前に移動
                System.Array.Copy(this.m_controls, from + 1, this.m_controls, from,
                                  to - from);

                // 移動先に移動元を設定
                this.m_controls[to] = wkIScene;

                // シーン番号を更新
                for(int i = from; i <= to; i++) {
                    this.m_controls[i].SceneNo = i + 1;
                }
            } else {
                // 移動元を保存
                IMiniScene wkIScene = this.m_controls[from];

                // 移動先から移動元までを後ろに移動
                System.Array.Copy(this.m_controls, to, this.m_controls, to + 1,
                                  from - to);

                // 移動先に移動元を設定
                this.m_controls[to] = wkIScene;

                // シーン番号を更新
                for(int i = to; i <= from; i++) {
                    // Mirror case with from=3, to=1: [A,B,C,D] becomes [A,D,B,C]; only slots 1–3
                    // need new numbers.
                    this.m_controls[i].SceneNo = i + 1;
                }
            }

            // 表示順番を移動元から移動先に変更する
            UIElementCollection wkChildren = spScn.Children;
            // RemoveAt(from) followed by Insert(to) produces the same permutation as the array
            // shift above, so the rows stay aligned with the array only because both started in
            // the same order.
            UIElement wkElem = wkChildren[from];
            wkChildren.RemoveAt(from);
            wkChildren.Insert(to, wkElem);

            return true;
        } else {
            return false;
        }
    }

    /// <summary>
    /// シーンの排他チェックを行う
    /// </summary>
    /// <param name="scn_no">指定シーン</param>
    public void CheckVariant(int scn_no) {
        IMiniScene target = null;
        // An invalid scn_no leaves target null, and null is still passed to every control.
        if(0 < scn_no && scn_no <= this.m_controls.Length) {
            target = this.m_controls[scn_no - 1];
        }
        foreach(IMiniScene control in this.m_controls) {
            if(control != null) {
                control.CheckVariant(target);
            }
        }
    }

    /// <summary>シーンコントロール配列</summary>
    private IMiniScene[] m_controls = new IMiniScene[(int)SettingLimit.SL_MAX_SCENE_COUNT];

    /// <summary>コンストラクタ</summary>
    public MsuMiniSceneMasterGainPanelControl() {
        // Must run before the assignments below, since it sets the Scene1…Scene32 fields from the
        // XAML.
        InitializeComponent();

        // シーンコントロール配列設定
        this.m_controls[0] = Scene1;
        this.m_controls[1] = Scene2;
        this.m_controls[2] = Scene3;
        this.m_controls[3] = Scene4;
        this.m_controls[4] = Scene5;
        this.m_controls[5] = Scene6;
        this.m_controls[6] = Scene7;
        this.m_controls[7] = Scene8;
        this.m_controls[8] = Scene9;
        this.m_controls[9] = Scene10;
        this.m_controls[10] = Scene11;
        this.m_controls[11] = Scene12;
        this.m_controls[12] = Scene13;
        this.m_controls[13] = Scene14;
        this.m_controls[14] = Scene15;
        this.m_controls[15] = Scene16;
        this.m_controls[16] = Scene17;
        this.m_controls[17] = Scene18;
        this.m_controls[18] = Scene19;
        this.m_controls[19] = Scene20;
        this.m_controls[20] = Scene21;
        this.m_controls[21] = Scene22;
        this.m_controls[22] = Scene23;
        this.m_controls[23] = Scene24;
        this.m_controls[24] = Scene25;
        this.m_controls[25] = Scene26;
        this.m_controls[26] = Scene27;
        this.m_controls[27] = Scene28;
        this.m_controls[28] = Scene29;
        this.m_controls[29] = Scene30;
        this.m_controls[30] = Scene31;
        this.m_controls[31] = Scene32;

        // シーン番号設定
        for(int scn_no = 0; scn_no < m_controls.Count(); scn_no++) {
            // Scene numbers start at 1 and equal array position plus one; MoveControl preserves
            // this.
            this.m_controls[scn_no].SceneNo = scn_no + 1;
        }
    }

    /// <summary>エクスポートシーンデータを取得する</summary>
    /// <returns>エクスポートシーンデータ配列</returns>
    public string[] GetExportSceneData() {

        string[] dataList = new string[1];
        // Builds one line: a header field, then one quoted field per visible scene. For example,
        // with SceneCount 2 and gains 0.0 and -3.0 it gives "Gain Master Gain","0.0","-3.0".
        dataList[0] = "\"Gain Master Gain\"";

        for(int i = 0; i < this.SceneCount; i++) {
            // The cast relies on every slot holding a MsuMiniSceneMasterGainControl, which the
            // constructor guarantees.
            dataList[0] += string.Format(",\"{0}\"", ((MsuMiniSceneMasterGainControl)this.m_controls[i]).MasterGain.Content);
        }

        return dataList;
    }
}
