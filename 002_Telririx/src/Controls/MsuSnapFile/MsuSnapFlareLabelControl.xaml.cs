/*
 * Shows the five fixed flare row captions beside the per-camera flare views.
 */
using System.Windows;
using System.Windows.Controls;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuSnapFile
{
	/// <summary>MSU/SNAP-V2ファイルFLARE表示用ラベル基盤クラス</summary>
	public partial class MsuSnapFlareLabelControl : UserControl
	{
		/// <summary>コンストラクタ</summary>
		public MsuSnapFlareLabelControl()
		{
			InitializeComponent();	
		}
	}
}
