/*
 * Shows a camera checkbox whose label, enabled state and checked state are driven from outside. A
 * CameraNumber above zero gives a fixed "Camera N" label. When CameraNumber is exactly 0 and a Cna
 * is then assigned, the label is instead bound to CcuCameraNo and ChuCameraNo of the first
 * CnaValueArray entry through a multi-value converter, so CameraNumber must be set before Cna. The
 * Connect dependency property enables and checks the box together.
 */
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MiniSnapIF;
using Telririx.Common.MsuConverter;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Shapes;

namespace Telririx.Controls.MsuSnapFile
{
    /// <summary>
    /// MsuSnapCameraNoControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuSnapCameraNoControl : UserControl
    {
        /// <summary>
        /// False maps to Hidden rather than Collapsed, so the control keeps its layout space while
        /// invisible.
        /// </summary>
        public bool Visible
        {
            get
            {
                return Visibility == Visibility.Visible;
            }
            set
            {
                if (value)
                {
                    Visibility = Visibility.Visible;
                }
                else
                {
                    Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// An indeterminate (null) IsChecked reads as false, so callers always get a plain bool.
        /// </summary>
        public bool Check
        {
            get
            {
                if (cbCamNo.IsChecked.HasValue == false)
                {
                    return false;
                }
                return cbCamNo.IsChecked.Value;

            }
            set
            {
                cbCamNo.IsChecked = value;
            }
        }

        /// <summary>
        /// The default of -1 neither writes a label nor allows the binding path in Cna, which needs
        /// exactly 0.
        /// </summary>
        private int m_cameraNumber = -1;
        public int CameraNumber
        {
            get
            {
                return m_cameraNumber;
            }
            set
            {
                m_cameraNumber = value;
                // Only positive numbers write text, for example 3 gives "Camera 3"; zero or
                // negative values leave the current content untouched.
                if (m_cameraNumber > 0)
				{
                    cbCamNo.Content = "Camera " + m_cameraNumber.ToString();
				}
            }
        }

        Telririx.Common.CnaClassLibrary.Cnalib m_cna = null;
        public Telririx.Common.CnaClassLibrary.Cnalib Cna
        {
            get
            {
                return m_cna;
            }
            set
            {
                m_cna = value;
                // A null Cna only stores the null and leaves any existing label or binding as it
                // was.
                if (m_cna != null)
                {
                    if (m_cameraNumber == 0)
                    {
                        // if already binding cosumer, clear current setting.
                        if (BindingOperations.IsDataBound(cbCamNo, ContentProperty))
                        {
                            BindingOperations.ClearBinding(cbCamNo, ContentProperty);
                        }

                        // Both camera numbers come from element 0 of CnaValueArray, and the
                        // converter, given "Camera" as its parameter, turns the pair into the
                        // label text; every binding is one-way, so the checkbox never writes back.
                        MultiBinding nb = new MultiBinding();
                        nb.Bindings.Add(new Binding()
                        {
                            Source = m_cna.CnaValueArray[0],
                            Path = new PropertyPath("CcuCameraNo"),
                            Mode = BindingMode.OneWay
                        });
                        nb.Bindings.Add(new Binding()
                        {
                            Source = m_cna.CnaValueArray[0],
                            Path = new PropertyPath("ChuCameraNo"),
                            Mode = BindingMode.OneWay
                        });

                        nb.Converter = new BridgeCameraNoStringMultiValueConverter();
                        nb.ConverterParameter = "Camera";
                        nb.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(cbCamNo, CheckBox.ContentProperty, nb);
                    }
                }
            }
        }

        public static readonly DependencyProperty ConnectProperty =
            DependencyProperty.Register("Connect", typeof(bool), typeof(MsuSnapCameraNoControl),
                new PropertyMetadata(false, OnConnectChanged));

        public MsuSnapCameraNoControl()
        {
            InitializeComponent();

            // The control starts disabled and unchecked until Connect becomes true.
            this.IsEnabled = false;
            Check = false;
        }

        /// <summary>
        /// Connect true both enables and checks the box; false disables and unchecks it, replacing
        /// whatever the user had ticked.
        /// </summary>
        static void OnConnectChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuSnapCameraNoControl control = (MsuSnapCameraNoControl)obj;

            bool bConnect = (bool)obj.GetValue(MsuSnapCameraNoControl.ConnectProperty);

            control.IsEnabled = bConnect;
            control.Check = bConnect;

            // Forces commands to re-evaluate CanExecute, since the enabled or checked state may
            // have just changed.
            CommandManager.InvalidateRequerySuggested();
        }
    }
}
