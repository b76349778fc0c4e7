/*
 * Turns a numeric code into a copy of one of sixteen Grid resources, so a display can show a
 * graphic for each code. Codes without a resource come back as hex text.
 */
namespace Telririx.Common.MsuConverter
{
    using System;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Markup;
    using System.Xml;
    
    [ValueConversion(typeof(byte), typeof(object))]
    public class ByteToMatrixMultiPhaseGraphicConverter : IValueConverter
    {
        /// <summary>
        /// This static table is filled on first use of the type. Application.Current must already
        /// exist, and every key must resolve, or FindResource throws while the type initialises.
        /// The stored objects are the shared resource instances themselves.
        /// </summary>
        public static StepDataGraphic[] m_steps =
        {
            new StepDataGraphic() {m_value = 0, m_graphic = Application.Current.FindResource("MatrixPhase1")},
            new StepDataGraphic() {m_value = 1, m_graphic = Application.Current.FindResource("MatrixPhase2")},
            new StepDataGraphic() {m_value = 2, m_graphic = Application.Current.FindResource("MatrixPhase3")},
            new StepDataGraphic() {m_value = 3, m_graphic = Application.Current.FindResource("MatrixPhase4")},
            new StepDataGraphic() {m_value = 4, m_graphic = Application.Current.FindResource("MatrixPhase5")},
            new StepDataGraphic() {m_value = 5, m_graphic = Application.Current.FindResource("MatrixPhase6")},
            new StepDataGraphic() {m_value = 6, m_graphic = Application.Current.FindResource("MatrixPhase7")},
            new StepDataGraphic() {m_value = 7, m_graphic = Application.Current.FindResource("MatrixPhase8")},
            new StepDataGraphic() {m_value = 8, m_graphic = Application.Current.FindResource("MatrixPhase9")},
            new StepDataGraphic() {m_value = 9, m_graphic = Application.Current.FindResource("MatrixPhase10")},
            new StepDataGraphic() {m_value = 10, m_graphic = Application.Current.FindResource("MatrixPhase11")},
            new StepDataGraphic() {m_value = 11, m_graphic = Application.Current.FindResource("MatrixPhase12")},
            new StepDataGraphic() {m_value = 12, m_graphic = Application.Current.FindResource("MatrixPhase13")},
            new StepDataGraphic() {m_value = 13, m_graphic = Application.Current.FindResource("MatrixPhase14")},
            new StepDataGraphic() {m_value = 14, m_graphic = Application.Current.FindResource("MatrixPhase15")},
            new StepDataGraphic() {m_value = 15, m_graphic = Application.Current.FindResource("MatrixPhase16")},
        };

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Values outside 0 to 255 make Convert.ToByte throw OverflowException.
            byte cnaValue = System.Convert.ToByte(value);

            object uiElement = null;

            foreach (StepDataGraphic stepData in m_steps)
            {
                if (stepData.m_value == cnaValue)
                {
                    uiElement = stepData.m_graphic;
                    break;
                }
            }

            // With no matching code the method returns a string, for example 20 gives "0x14", so
            // the binding target must accept a string as well as a Grid.
            if (object.Equals(uiElement, null))
            {
                return "0x" + cnaValue.ToString("x2");
            }


            // Each resource must be a Grid, or this cast throws.
            Grid grid = (Grid)uiElement;
            // The shared Grid goes through XamlWriter.Save and XamlReader.Load to make a separate
            // copy. A WPF element can have only one parent, so showing the same resource instance
            // in more than one place would fail. Bindings and event handlers are not carried over
            // by XamlWriter.
            string gridXaml = System.Windows.Markup.XamlWriter.Save(grid);
            StringReader stringReader = new StringReader(gridXaml);
            XmlReader xmlReader = XmlReader.Create(stringReader);
            Grid newGrid = (Grid)XamlReader.Load(xmlReader);

            return newGrid;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
