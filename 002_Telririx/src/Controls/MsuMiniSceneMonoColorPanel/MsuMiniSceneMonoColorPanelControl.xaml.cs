/*
 * Holds thirty-two mono colour scene controls in a fixed array whose order mirrors the children of
 * the horizontal stack panel, so array index i is the slot shown at position i and carries SceneNo
 * i + 1. The constructor fills the array from the XAML-named children and numbers them, and
 * SceneCount then hides every slot at or beyond the count. MoveControl shifts array entries and
 * stack panel children together, keeping both orders and the numbering in step. Export and variant
 * checks read the array in its current order. Scene lookups take one-based numbers, while
 * MoveControl takes zero-based positions.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


using Telririx.Common.MiniSceneIF;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuMiniSceneMonoColorPanel
{
    /// <summary>
    /// MsuMiniSceneMonoColorPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuMiniSceneMonoColorPanelControl : UserControl, IMiniScenePanel
    {
        #region フィールド
        /// <summary>
        /// Number of visible slots. It stays 0 until SceneCount is set, and the constructor does
        /// not change any slot's visibility.
        /// </summary>
        int m_sceneCount;

        /// <summary>
        /// Its length of 32 is the upper bound every range check in the class uses, and its order
        /// must stay the same as that of spScn.Children.
        /// </summary>
        IMiniScene[] m_controls = new IMiniScene[(int)SettingLimit.SL_MAX_SCENE_COUNT];
        #endregion フィールド

        #region プロパティ
        // パネルID
        public MiniSceneId PanelId { get { return MiniSceneId.PI_SCENE_MONO_COLOR; } }
        // 有効なシーン数
        public int SceneCount
        {
            get { return m_sceneCount; }
            set
            {
                // Values outside 0 to 32 are ignored, leaving both the count and the visibility
                // unchanged. For example, setting 5 shows slots 0 to 4 and hides slots 5 to 31.
                if( 0 <= value && value <= this.m_controls.Length )
                {
                    m_sceneCount = value;
                    for( int i = 0; i < this.m_controls.Length; i++ )
                    {
                        if( i < m_sceneCount )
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
        #endregion プロパティ

        #region 初期化
        public MsuMiniSceneMonoColorPanelControl()
        {
            InitializeComponent();

          
            // Entries follow the XAML order, so each array index starts out equal to its stack
            // panel child index.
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

            // SceneNo is one-based: Scene1 gets 1 and Scene32 gets 32.
            for( int i = 0; i < m_controls.Count(); i++ )
            {
                m_controls[i].SceneNo = i + 1;
            }


        }

        #endregion 初期化

        #region 機能
        // 指定されたシーン制御コントロールを取得する
        public IMiniScene GetControl( int scn_no )
        {
            // Takes a one-based scene number. Anything outside 1 to 32 gives null.
            if( 1 <= scn_no && scn_no <= this.m_controls.Length )
            {
                return this.m_controls[scn_no - 1];
            }
            return null;
        }

        // コントロールを移動させる
        /// <summary>
        /// Moves selected Scene control
        /// </summary>
        /// <param name="from">source Scene number to move</param>
        /// <param name="to">destination Scene number to move</param>
        /// <returns>
        /// Returns result
        /// </returns>
        public bool MoveControl( int from, int to )
        {
            // from and to are zero-based positions that must both lie within 0 to 31 and differ.
            // Otherwise nothing moves and false is returned.
            if( 0 <= from && from < this.m_controls.Length
             && 0 <= to && to < this.m_controls.Length
             && from != to )
            {
                // When moving right with from 1 and to 3, entries 2 and 3 shift left into 1 and 2,
                // the saved entry goes to 3, and positions 1 to 3 are renumbered 2 to 4.
                if( from < to )
                {
                    IMiniScene src = this.m_controls[from];
                    Array.Copy( this.m_controls, from + 1, this.m_controls, from, to - from );
                    this.m_controls[to] = src;

                    for( int i = from; i <= to; i++ )
                    {
                        this.m_controls[i].SceneNo = i + 1;
                    }
                }
                else
                {
                    IMiniScene src = this.m_controls[from];
                    // When moving left, the entries from to up to from - 1 shift one place right
                    // before the saved entry lands at to.
                    Array.Copy( this.m_controls, to, this.m_controls, to + 1, from - to );
                    this.m_controls[to] = src;

                    for( int i = to; i <= from; i++ )
                    {
                        this.m_controls[i].SceneNo = i + 1;
                    }
                }

                // 画面上の位置を移動させる
                System.Windows.Controls.UIElementCollection list = this.spScn.Children;
                // The same remove-and-insert on the panel children reorders the display. Without
                // it, the array and the screen would fall out of step.
                UIElement src2 = list[from];
                list.RemoveAt( from );
                list.Insert( to, src2 );

                return true;
            }

            return false;
        }

        // バリアントのチェック
        public void CheckVariant( int scn_no )
        {
            IMiniScene baseControl = null;
            // An out-of-range number leaves the base null, and null is still passed to every
            // control.
            if( 0 < scn_no && scn_no <= this.m_controls.Length )
            {
                baseControl = this.m_controls[scn_no - 1];
            }

            foreach( var control in this.m_controls )
            {
                if( control != null )
                {
                    control.CheckVariant( baseControl );
                }
            }
        }
        #endregion 機能

        #region エクスポート

        public string[] GetExportSceneData()
        {
            //Header.
            string[] csv_data = new string[ 3 ];
            // Each row starts with a quoted label. With SceneCount 0, only the three labels are
            // returned.
            csv_data[ 0 ] = "\"Mono Color\"";
            csv_data[ 1 ] = "\"Mono Color Saturation\"";
            csv_data[ 2 ] = "\"Mono Color Hue\"";

            //Content.
            for( int i = 0; i < SceneCount; i++ )
            {
                // Adds one quoted field per visible slot in the current array order, so SceneCount
                // 2 gives each row its label followed by two fields. The cast expects every slot
                // to be the concrete mono colour control that the XAML creates.
                csv_data[ 0 ] += string.Format( ",\"{0}\"", ( ( Telririx.Controls.MsuMiniSceneMonoColor.MsuMiniSceneMonoColorControl )m_controls[ i ] ).MonoColor.Content );
                csv_data[ 1 ] += string.Format( ",\"{0}\"", ( ( Telririx.Controls.MsuMiniSceneMonoColor.MsuMiniSceneMonoColorControl )m_controls[ i ] ).Saturation.Content );
                csv_data[ 2 ] += string.Format( ",\"{0}\"", ( ( Telririx.Controls.MsuMiniSceneMonoColor.MsuMiniSceneMonoColorControl )m_controls[ i ] ).Hue.Content );
            }

            return csv_data;
        }
        #endregion エクスポート

       
    }
}
