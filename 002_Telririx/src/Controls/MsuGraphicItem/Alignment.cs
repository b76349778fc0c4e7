/*
 * Graphic item alignment: Top (0, the default value) or Left (1).
 */
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuGraphicItem
{
    public enum Alignment
    {
    	Top = 0,
    	Left,
    }
}
