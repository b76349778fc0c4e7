/*
 * Builds a dialog with one check box per camera and returns the camera numbers the user ticks. The
 * constructor creates the boxes, binds each box's enabled state to its camera's Connect value, and
 * binds the window's own Connect property to the source camera. Disabling a box also unticks it,
 * so the OK handler only ever collects cameras that are enabled. A change of the source camera's
 * connection drives OnConnectChanged, which can end the dialog before OK is pressed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;

using System.Windows.Controls.Primitives;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuResources;
using Telririx.Common.MsuConverter;

using Microsoft.Win32;

namespace Telririx.Msupc1
{
    /// <summary>
    /// Interaction logic for OverviewCopyToWindow.xaml
    /// </summary>
    public partial class OverviewCopyToWindow : Window
    {
        #region DependencyProperty
        /// <summary>
        /// Defaults to true, so a disconnected source camera still counts as a change when the
        /// binding is first applied in the constructor.
        /// </summary>
        public static readonly DependencyProperty ConnectProperty = DependencyProperty.Register("Connect",
            typeof(bool), typeof(OverviewCopyToWindow), new FrameworkPropertyMetadata(true, OnConnectChanged));
        #endregion

        #region Property
        /// <summary>
        /// Stays null unless OK is clicked, including when the dialog ends through
        /// OnConnectChanged, so callers must check for null even when DialogResult is true.
        /// </summary>
        private int[] m_OverviewCopyToCheckOn = null;
        public int[] OverviewCopyToCheckOn
        {
            get { return m_OverviewCopyToCheckOn; }
            set { m_OverviewCopyToCheckOn = value; }
        }
        #endregion

        #region Variable
        /// <summary>
        /// Index i holds the box for camera i + 1, in the same order as the WrapPanel children.
        /// </summary>
        private List<CheckBox> m_listOverviewCopyToCheckBox = new List<CheckBox>();
        #endregion

        #region Constructor
        public OverviewCopyToWindow(int cameraNo, Cnalib cna)
        {
            InitializeComponent();

            App _tempApp = Application.Current as App;

            int i;
            int intCameraNoByOne;

            // Camera numbers are 1-based, so CnaValueArray is read at i + 1; for example, i = 0 is
            // camera 1.
            for (i = 0; i < cna.CameraCount; i++)
            {
                intCameraNoByOne = i + 1;

                CheckBox tempCheckBox = new CheckBox();

                tempCheckBox.Style = (Style)Application.Current.FindResource("BlackCheckBoxStyle");
                tempCheckBox.Background = new SolidColorBrush(Colors.Transparent);
                tempCheckBox.BorderBrush = new SolidColorBrush(Colors.Transparent);
                tempCheckBox.BorderThickness = new Thickness(2.0);
                tempCheckBox.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
                tempCheckBox.Width = 60.0;
                tempCheckBox.Height = 25.0;
                tempCheckBox.Content = intCameraNoByOne.ToString();

                tempCheckBox.IsChecked = false;
                // Subscribed before the binding is set, so the handler also sees the first
                // enabled-state change that the binding applies.
                tempCheckBox.IsEnabledChanged += new DependencyPropertyChangedEventHandler(cb_IsEnabledChanged);

                Binding objTempBinding = new Binding("Connect");
                objTempBinding.Source = cna.CnaValueArray[intCameraNoByOne];
                objTempBinding.Mode = BindingMode.OneWay;
                objTempBinding.Converter = new OverviewCopyToCameraEnableConverter();
                // True only for the box of the source camera, so the converter can treat it
                // differently from the other cameras.
                objTempBinding.ConverterParameter = (intCameraNoByOne == cameraNo) ? true : false; ;
                BindingOperations.SetBinding(tempCheckBox, UIElement.IsEnabledProperty, objTempBinding);

                m_listOverviewCopyToCheckBox.Add(tempCheckBox);
                spOverviewCopyToItems.Children.Add(tempCheckBox);
            }

            Binding objTempConnectBinding = new Binding("Connect");
            objTempConnectBinding.Source = cna.CnaValueArray[cameraNo];
            objTempConnectBinding.Mode = BindingMode.OneWay;
            // The binding applies its value during construction, while IsLoaded is still false, so
            // OnConnectChanged does nothing at that point.
            BindingOperations.SetBinding(this, OverviewCopyToWindow.ConnectProperty, objTempConnectBinding);
        }
        #endregion

        #region Dependency Method
        private static void OnConnectChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            OverviewCopyToWindow UcSelfWindow = (OverviewCopyToWindow)obj;
            bool ConnectFlag = (bool)obj.GetValue(OverviewCopyToWindow.ConnectProperty);

            App _tempApp = Application.Current as App;

            // WPF does not allow DialogResult to be set before the window is shown, so only
            // changes after loading are acted on.
            if (UcSelfWindow.IsLoaded == true)
            {
                if (ConnectFlag == false)
                {
                    UcSelfWindow.DialogResult = true;

                    UcSelfWindow.Close();
                }
            }
        }
        #endregion

        private void btnOverviewCopyToAllSelect_Click(object sender, RoutedEventArgs e)
        {
            if (m_listOverviewCopyToCheckBox != null)
            {
                for (int i = 0; i < m_listOverviewCopyToCheckBox.Count; i++)
                {
                    // Disabled boxes are skipped, so Select All never ticks the source camera or a
                    // disconnected camera.
                    if (m_listOverviewCopyToCheckBox[i].IsEnabled == true)
                    {
                        m_listOverviewCopyToCheckBox[i].IsChecked = true;
                    }
                }
            }
        }

        private void btnOverviewCopyToAllUnselect_Click(object sender, RoutedEventArgs e)
        {
            if (m_listOverviewCopyToCheckBox != null)
            {
                for (int i = 0; i < m_listOverviewCopyToCheckBox.Count; i++)
                {
                    m_listOverviewCopyToCheckBox[i].IsChecked = false;
                }
            }
        }

        private void cb_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            bool bolCheck = (bool)e.NewValue;
            // Only the change to disabled matters; a box that becomes enabled again keeps its
            // unticked state.
            if (bolCheck == false)
            {
                cb.IsChecked = false;
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            List<int> listTemp = new List<int>();
            if (m_listOverviewCopyToCheckBox != null)
            {
                // Converts each ticked index back to its camera number; for example, ticked boxes
                // 0 and 2 give {1, 3}.
                for (int i = 0; i < m_listOverviewCopyToCheckBox.Count; i++)
                {
                    if (m_listOverviewCopyToCheckBox[i].IsChecked == true)
                    {
                        listTemp.Add(i + 1);
                    }
                }

                OverviewCopyToCheckOn = listTemp.ToArray<int>();
            }

            // Setting DialogResult on a window shown with ShowDialog also closes it.
            DialogResult = true;
        }
    }
}

namespace Telririx.Common.MsuConverter
{
    /// <summary>
    /// コピー先カメラのチェックボックスの有効/無効 (接続中かつコピー元カメラ以外のみ有効)
    /// </summary>
    public class OverviewCopyToCameraEnableConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (value is bool) && (bool)value && !((parameter is bool) && (bool)parameter);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
