/*
 * Builds export rows for the visible scenes, one row for each white clip setting. Each row starts
 * with a quoted heading, followed by the shown content of that setting for scenes 1 to SceneCount,
 * each value quoted and separated by commas. Values are read from m_controls, so the columns
 * follow the current scene order after any moves.
 */
using System.Windows.Controls;
using System.Windows;
using Telririx.Common.MiniSceneIF;
using Telririx.Controls.MsuMiniSceneWhiteClip;

namespace Telririx.Controls.MsuMiniSceneWhiteClipPanel
{
    /// <summary>
    /// MsuMiniSceneWhiteClipPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuMiniSceneWhiteClipPanelControl : UserControl, IMiniScenePanel
    {
        #region csc出力用
        /// <summary>出力用のシーンデータを取得します。</summary>
        /// <returns>出力用のシーンデータ</returns>
        public string[] GetExportSceneData(
        )
        {
            string[] column_strings = new string[]
            { 
                "\"White Clip\"",
                "\"White Clip Master\"",
                "\"White Clip R\"",
                "\"White Clip G\"",
                "\"White Clip B\"",
            };

            // Only the first SceneCount controls are written, and a count of 0 leaves each row as
            // its heading alone. For example, with 2 scenes the first row is the heading followed
            // by two quoted values.
            for (int iIndex = 0; iIndex < this.SceneCount; iIndex++)
            {
                // The cast needs every control to be a MsuMiniSceneWhiteClipControl, which the
                // markup declares for all 32.
                column_strings[0] +=
                    string.Format(",\"{0}\"", ((MsuMiniSceneWhiteClipControl)m_controls[iIndex]).WhiteClipOff.Content);
                column_strings[1] +=
                    string.Format(",\"{0}\"", ((MsuMiniSceneWhiteClipControl)m_controls[iIndex]).Master.Content);
                column_strings[2] +=
                    string.Format(",\"{0}\"", ((MsuMiniSceneWhiteClipControl)m_controls[iIndex]).Red.Content);
                column_strings[3] +=
                    string.Format(",\"{0}\"", ((MsuMiniSceneWhiteClipControl)m_controls[iIndex]).Green.Content);
                column_strings[4] +=
                    string.Format(",\"{0}\"", ((MsuMiniSceneWhiteClipControl)m_controls[iIndex]).Blue.Content);
            }

            return column_strings;
        }
        #endregion
    }
}
