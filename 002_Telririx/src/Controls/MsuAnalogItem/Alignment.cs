/*
 * Analog item alignment: Top is 0, the default value; Left is 1.
 */
using System.Windows;
using System.Windows.Controls;


namespace Telririx.Controls.MsuAnalogItem
{
    public enum Alignment
    {
    	Top = 0,
    	Left,
    }
}
