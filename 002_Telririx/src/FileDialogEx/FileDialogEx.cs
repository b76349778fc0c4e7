using System.Windows.Forms;
using System.Windows.Controls;

using Win32Types;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace FileDialogEx
{
    /// <summary>
    /// 追加ウィンドウの配置位置
    /// </summary>
    public enum AddonWindowLocation
    {
        /// <summary>
        /// 右下
        /// </summary>
        BottomRight = 0,
        /// <summary>
        /// 右
        /// </summary>
        Right = 1,
        /// <summary>
        /// 下
        /// </summary>
        Bottom = 2,
    }

    /// <summary>
    /// ファイル選択ダイアログのコントロールの列挙型
    /// </summary>
    internal enum ControlsId
    {
        /// <summary>
        /// 保存／開くボタン
        /// </summary>
        ButtonOk = 1,
        /// <summary>
        /// キャンセルボタン
        /// </summary>
        ButtonCancel = 2,
        /// <summary>
        /// ヘルプボタン
        /// </summary>
        ButtonHelp = 1038,

        /// <summary>
        /// Folder ラベルオブジェクト
        /// </summary>
        GroupFolder = 0x0440,
        /// <summary>
        /// Filetype ラベルオブジェクト
        /// </summary>
        LabelFileType = 1089,
        /// <summary>
        /// File name ラベルオブジェクト
        /// </summary>
        LabelFileName = 1090,
        /// <summary>
        /// Look in: ラベルオブジェクト
        /// </summary>
        LabelLookIn = 1091,
        /// <summary>
        /// ファイル一覧コントロール
        /// </summary>
        DefaultView = 0x0461,
        /// <summary>
        /// ツールバー
        /// </summary>
        LeftToolBar = 0x04A0,
        /// <summary>
        /// ファイル名入力コンボボックス
        /// </summary>
        ComboFileName = 0x047C,
        /// <summary>
        /// 開くファイルを絞り込むコンボボックス
        /// </summary>
        ComboFileType = 0x0470,
        /// <summary>
        /// ファイルパス入力コンボボックス
        /// </summary>
        ComboFolder = 0x0471,	// Look In
        /// <summary>
        /// 読み取り専用のオープンを行うかどうかを選択するチェックボックス
        /// </summary>
        CheckBoxReadOnly = 1040,
    }

}
