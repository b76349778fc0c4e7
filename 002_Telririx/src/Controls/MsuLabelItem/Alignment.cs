/*
 * Label item alignment: Top is 0 and the default; Left is 1.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telririx.Controls.MsuLabelItem
{
    public enum Alignment
    {
	    Top = 0,
	    Left,
    }
}
