/*
 * Shows a CnaBoolValue as the text ON or OFF, or as an empty string while the value is not valid.
 */
namespace Telririx.Common.MsuConverter
{
    using Telririx.Common.CnaClassLibrary;
    using System;
    using System.Windows.Data;

    /// <summary>
    /// SR Live Metadata の状態表示 (無効時は空)
    /// </summary>
    [ValueConversion(typeof(CnaBoolValue), typeof(string))]
    public class CnaBoolValueToSRLiveMetadataStatusConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The cast throws for null or another type, so the binding must supply a CnaBoolValue.
            CnaBoolValue status = (CnaBoolValue)value;

            if (!status.m_valid)
            {
                return string.Empty;
            }

            return status.m_value ? "ON" : "OFF";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way bindings can use this converter, since ConvertBack throws.
            throw new NotImplementedException();
        }
    }
}
