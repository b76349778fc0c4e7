/*
 * Holds the 32 scene controls declared in the stack panel, keeps them in an array indexed by slot,
 * and numbers each one from 1 by its slot. SceneCount shows the first N controls and hides the
 * rest. MoveControl moves a control to another slot in both the array and the panel's children,
 * which keeps the two orders matched, and then renumbers the shifted range. CheckVariant passes
 * one chosen scene to every control, and GetExportSceneData builds one quoted comma-separated row
 * per setting across the shown scenes.
 */
using System.Windows;

namespace Telririx.Controls.MsuMiniSceneSDDetailPanel
{
	using System;
	using System.Windows.Controls;
	using Telririx.Common.MiniSceneIF;
	using System.Linq;
	using Telririx.Common.CnaClassLibrary;

	/// <summary>
	/// MsuMiniSceneSDDetailPanel.xaml の相互作用ロジック
	/// </summary>
	public partial class MsuMiniSceneSDDetailPanelControl : UserControl,
															IMiniScenePanel
	{
		/// <summary>
		/// パネルＩＤを返します．
		/// </summary>
		public MiniSceneId PanelId { get { return MiniSceneId.PI_SCENE_SD_DETAIL; } }

		/// <summary>
		/// シーン数を返します．
		/// </summary>
		private int m_sceneCount;

		public int SceneCount
		{
			get { return m_sceneCount; }
			set 
			{
				// Values outside 0..32 are ignored, so the count and visibility stay unchanged.
				if (0 <= value && value <= (int)SettingLimit.SL_MAX_SCENE_COUNT)
				{
					m_sceneCount = value;

					// Walks all 32 slots, not just up to the new count, so lowering the count
					// hides the slots above it again.
					for (int i = 0; i < (int)SettingLimit.SL_MAX_SCENE_COUNT; i++)
					{
						if (i < m_sceneCount)
						{
							m_controls[i].Visible = true;
						}
						else
						{
							m_controls[i].Visible = false;
						}
					}
				}
			}
		}

		/// <summary>
		/// 指定のコントロールを返します．
		/// </summary>
		public IMiniScene GetControl(int scn_no)
		{
			// scn_no is 1-based, so 1 returns slot 0; any number outside 1..32 returns null.
			if (1 <= scn_no && scn_no <= (int)SettingLimit.SL_MAX_SCENE_COUNT)
			{
				return m_controls[scn_no - 1];
			}
			return null;
		}

		/// <summary>
		/// コントロールを移動します．
		/// </summary>
		public bool MoveControl(int from, int to)
		{
			// from and to are 0-based slots, unlike the 1-based scene numbers elsewhere. Equal or
			// out-of-range indexes return false and change nothing.
			if (0 <= from && from < m_controls.Length &&
				0 <= to && to < m_controls.Length &&
				from != to)
			{
				if (from < to)
				{
					IMiniScene uiscene = m_controls[from];
					// Moving down, for example from 2 to 5, shifts slots 3..5 to 2..4 and puts the
					// moved control at 5. Slots 2..5 are then renumbered 3..6.
					Array.Copy(m_controls, from + 1, m_controls, from, to - from);
					m_controls[to] = uiscene;
					for (int i = from; i <= to; i++)
					{
						m_controls[i].SceneNo = i + 1;
					}
				}
				else
				{
					IMiniScene uiscene = m_controls[from];
					// Moving up, for example from 5 to 2, shifts slots 2..4 to 3..5 and puts the
					// moved control at 2. Slots 2..5 then get SceneNo 3..6.
					Array.Copy(m_controls, to, m_controls, to + 1, from - to);
					m_controls[to] = uiscene;
					for (int i = to; i <= from; i++)
					{
						m_controls[i].SceneNo = i + 1;
					}
				}

				// The panel's children are reordered the same way, which relies on child index
				// equalling array slot, as the XAML order and constructor set up.
				UIElementCollection uiCollection = this.spScn.Children;
				UIElement uiElement = uiCollection[from];
				uiCollection.RemoveAt(from);
				uiCollection.Insert(to, uiElement);

				return true;
			}

			return false;
		}

		/// <summary>
		/// イベント情報のバリエーション選択状態を調べ直す．
		/// </summary>
		public void CheckVariant(int scn_no)
		{
			IMiniScene uiscene_default = null;
			// An out-of-range scn_no leaves the default null, and that null is still passed to
			// every control.
			if (0 < scn_no && scn_no <= m_controls.Length)
			{
				uiscene_default = m_controls[scn_no - 1];
			}

			foreach (IMiniScene uiscene in m_controls)
			{
				if (uiscene != null)
				{
					uiscene.CheckVariant(uiscene_default);
				}
			}
		}

		//==============================================================
		// [初期化系メソッド]
		//==============================================================

		private IMiniScene[] m_controls = new IMiniScene[(int)SettingLimit.SL_MAX_SCENE_COUNT];

		/// <summary>
		/// コンストラクタ．
		/// </summary>
		public MsuMiniSceneSDDetailPanelControl()
		{
			this.InitializeComponent();

			// コントロールを格納する
			this.m_controls[0] = this.Scene1;
			this.m_controls[1] = this.Scene2;
			this.m_controls[2] = this.Scene3;
			this.m_controls[3] = this.Scene4;
			this.m_controls[4] = this.Scene5;
			this.m_controls[5] = this.Scene6;
			this.m_controls[6] = this.Scene7;
			this.m_controls[7] = this.Scene8;
			this.m_controls[8] = this.Scene9;
			this.m_controls[9] = this.Scene10;
			this.m_controls[10] = this.Scene11;
			this.m_controls[11] = this.Scene12;
			this.m_controls[12] = this.Scene13;
			this.m_controls[13] = this.Scene14;
			this.m_controls[14] = this.Scene15;
			this.m_controls[15] = this.Scene16;
			this.m_controls[16] = this.Scene17;
			this.m_controls[17] = this.Scene18;
			this.m_controls[18] = this.Scene19;
			this.m_controls[19] = this.Scene20;
			this.m_controls[20] = this.Scene21;
			this.m_controls[21] = this.Scene22;
			this.m_controls[22] = this.Scene23;
			this.m_controls[23] = this.Scene24;
			this.m_controls[24] = this.Scene25;
			this.m_controls[25] = this.Scene26;
			this.m_controls[26] = this.Scene27;
			this.m_controls[27] = this.Scene28;
			this.m_controls[28] = this.Scene29;
			this.m_controls[29] = this.Scene30;
			this.m_controls[30] = this.Scene31;
			this.m_controls[31] = this.Scene32;

			// シーン番号を設定する．
			for (int i = 0; i < m_controls.Count(); i++)
			{
				m_controls[i].SceneNo = i + 1;
			}
		}

		/// <summary>
		/// シーンデータを出力用の文字列に整形して返す
		/// </summary>
		public string[] GetExportSceneData()
		{
			// Each of the ten rows starts with its quoted label, and each shown scene appends
			// ,"value".
			string[] SceneValues = new string[10];
			SceneValues[0] = "\"SD Detail\"";
			SceneValues[1] = "\"SD Detail Level\"";
			SceneValues[2] = "\"SD Detail Limiter\"";
			SceneValues[3] = "\"SD Detail White Limiter\"";
			SceneValues[4] = "\"SD Detail Black Limiter\"";
			SceneValues[5] = "\"SD Detail Crispening\"";
			SceneValues[6] = "\"SD Detail Level Depend\"";
			SceneValues[7] = "\"SD Detail H/V Ratio\"";
			SceneValues[8] = "\"SD Detail Frequency\"";
			SceneValues[9] = "\"SD Detail Detail Comb\"";

			// Only the first SceneCount slots are read, in their current order after any moves;
			// with zero scenes each row holds only its label.
			for (int i = 0; i < SceneCount; i++)
			{
				SceneValues[0] += string.Format(",\"{0}\"", ((MsuMiniSceneSDDetail.MsuMiniSceneSDDetailControl)m_controls[i]).SDDetailOff.Content);
				SceneValues[1] += string.Format(",\"{0}\"", ((MsuMiniSceneSDDetail.MsuMiniSceneSDDetailControl)m_controls[i]).Level.Content);
				SceneValues[2] += string.Format(",\"{0}\"", ((MsuMiniSceneSDDetail.MsuMiniSceneSDDetailControl)m_controls[i]).Limiter.Content);
				SceneValues[3] += string.Format(",\"{0}\"", ((MsuMiniSceneSDDetail.MsuMiniSceneSDDetailControl)m_controls[i]).WLimiter.Content);
				SceneValues[4] += string.Format(",\"{0}\"", ((MsuMiniSceneSDDetail.MsuMiniSceneSDDetailControl)m_controls[i]).BLimiter.Content);
				SceneValues[5] += string.Format(",\"{0}\"", ((MsuMiniSceneSDDetail.MsuMiniSceneSDDetailControl)m_controls[i]).Crispening.Content);
				SceneValues[6] += string.Format(",\"{0}\"", ((MsuMiniSceneSDDetail.MsuMiniSceneSDDetailControl)m_controls[i]).LevelDep.Content);
				SceneValues[7] += string.Format(",\"{0}\"", ((MsuMiniSceneSDDetail.MsuMiniSceneSDDetailControl)m_controls[i]).HVRatio.Content);
				SceneValues[8] += string.Format(",\"{0}\"", ((MsuMiniSceneSDDetail.MsuMiniSceneSDDetailControl)m_controls[i]).HFreq.Content);
				SceneValues[9] += string.Format(",\"{0}\"", ((MsuMiniSceneSDDetail.MsuMiniSceneSDDetailControl)m_controls[i]).Comb.Content);
			}

			return SceneValues;
		}

	}
}
