/*
 * Builds one camera tile. The constructor binds the select button and a status strip to this
 * camera's entry in CnaValueArray, so the button's enabled state, its style and the indicator
 * colour follow that data without further code. Mouse handlers and the two context-menu commands
 * all end in FireCameraSelected, which raises CameraSelected with the zero-based camera number and
 * two flags; the subscriber does the actual selection. The indicator is driven indirectly: a
 * multi-binding turns four per-camera flags into the byte Connection property, and that property's
 * change callback picks brushes from application resources.
 */
using System;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Data;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuResources;

namespace Telririx.Controls.MsuOverview
    {
    /// <summary>
    /// Interaction logic for MsuOverviewCameraPanelControl.xaml
    /// </summary>
    public partial class MsuOverviewCameraPanelControl : System.Windows.Controls.UserControl
        {
        /// <summary>
        /// Holds the state code produced by ConnectionIndicatorMultiValueConverter and is set only
        /// through the binding made in the constructor. Its default is 0 and the callback runs only
        /// when the effective value changes, so a first converted value of 0 leaves the strip with
        /// its XAML look.
        /// </summary>
        public static readonly DependencyProperty ConnectionProperty =
           DependencyProperty.Register("Connection", typeof(byte), typeof(MsuOverviewCameraPanelControl), new PropertyMetadata(OnConnectionChanged));

        #region Declaration Section

        /// <summary>
        /// cam_no is the zero-based camera index. The calls in this class use only three flag
        /// pairs: (false, false) for a plain select, (true, false) with active and (false, true)
        /// with parallel. None passes both as true.
        /// </summary>
        public delegate void CameraSelectDelegate(int cam_no, bool with_active, bool with_parallel);
        /// <summary>
        /// The context-menu items use the button as their CommandTarget, so these static commands
        /// route from the button up to this control's CommandBindings. Every tile shares the same
        /// command objects, and the instance hit by the route answers.
        /// </summary>
        public static RoutedCommand CamselWithActiveCommand = new RoutedCommand();
        public static RoutedCommand CamselWithParallelCommand = new RoutedCommand();


        /// <summary>
        /// MSU interface class
        /// </summary>
        private Cnalib m_cna;

        /// <summary>
        /// MSU class
        /// </summary>
        private object m_msu;

        /// <summary>
        /// MSU camera button index (zero based)
        /// </summary>
        private int m_cameraButtonNo = -1;
        /// <summary>
        /// Gets the MSU camera button index.
        /// </summary>
        /// <value>
        /// The index for MSU camera button (zero based).
        /// </value>
        public int CameraButtonNo
            {
            // Stays -1 when the constructor got a negative number, because no field is set in that
            // case.
            get { return m_cameraButtonNo; }
            }

        public Button CameraSelectButton
            {
            get
                {
                // Gives null if CustomButton is not a Button, because of the "as" cast.
                return btnCamNo as Button;
                }
            }

        #endregion Declaration Section

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="MsuOverviewCameraPanelControl"/> class.
        /// </summary>
        /// <param name="cna">The MSU Interface class.</param>
        /// <param name="msu">The MSU class (m_Data).</param>
        /// <param name="cameraNo">The zero based index of the camera visible on
        /// this control and have to be controlled by this
        /// instance.</param> 
        public MsuOverviewCameraPanelControl(Cnalib cna, object msu, int cameraNo)
            {
            // Must run first: btnCamNo, lblActive and bdrActive exist only after the XAML is
            // loaded.
            this.InitializeComponent();
            // Insert code required on object creation below this point.

            if (cameraNo >= 0)
                {
                // With a negative cameraNo this block is skipped, so m_cna and m_msu stay null and
                // no binding is made.
                this.m_cna = cna;
                this.m_msu = msu;
                this.m_cameraButtonNo = cameraNo;

                // Shows the zero-based index as it is, so camera index 0 reads "Camera 0".
                this.btnCamNo.Content = "Camera " + this.m_cameraButtonNo.ToString();

                // The button is only available if the connection setup
                // in CTS detected a connection between CTS and camera.
                Binding bindingIsEnabled = new Binding("Connect");
                // CnaValueArray is indexed directly by the camera number. An index outside the
                // array throws here, during construction.
                bindingIsEnabled.Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo];
                bindingIsEnabled.Mode = BindingMode.OneWay;

                // A disabled WPF button receives no clicks, so a camera without Connect cannot be
                // selected from this button.
                BindingOperations.SetBinding(btnCamNo, Button.IsEnabledProperty, bindingIsEnabled);

                if (BindingOperations.IsDataBound(this.btnCamNo, StyleProperty))
                    {
                    BindingOperations.ClearBinding(this.btnCamNo, StyleProperty);
                    }

                // The converter gets three values in this order: Connect, AllOn and MsuCameraNo.
                // The converter parameter is this tile's index, which it can compare with
                // MsuCameraNo. Any change in one of the three sources re-evaluates the style.
                MultiBinding multibindingStyle = new MultiBinding();
                multibindingStyle.Bindings.Add(
                    new Binding("Connect")
                        {
                        Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo],
                        Mode = BindingMode.OneWay
                        });
                multibindingStyle.Bindings.Add(
                    new Binding("AllOn")
                        {
                        Source = this.m_cna,
                        Mode = BindingMode.OneWay
                        });
                multibindingStyle.Bindings.Add(
                    new Binding("MsuCameraNo")
                        {
                        Source = this.m_msu,
                        Mode = BindingMode.OneWay
                        });
                // Reordering the Bindings.Add calls above would change which value the converter
                // sees in each position.
                multibindingStyle.Converter = new CameraNoButtonStyleMultiValueConverter();
                multibindingStyle.ConverterParameter = this.m_cameraButtonNo;
                multibindingStyle.Mode = BindingMode.OneWay;

                BindingOperations.SetBinding(btnCamNo, Button.StyleProperty, multibindingStyle);

                if (BindingOperations.IsDataBound(this, MsuOverviewCameraPanelControl.ConnectionProperty))
                    {
                    BindingOperations.ClearBinding(this, MsuOverviewCameraPanelControl.ConnectionProperty);
                    }

                // Binding for the connection state of this camera to the connection
                // indicator. Yellow if the input is disabled otherwise the color
                // reflects the displayed state.
                MultiBinding multibindingConnection = new MultiBinding();
                // The four values go to the converter in this order: Connect, PanelActive,
                // ReservePanelActive, Parallel. Its byte result becomes the value of Connection.
                multibindingConnection.Bindings.Add(
                    new Binding("Connect")
                        {
                        Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo],
                        Mode = BindingMode.OneWay
                        });
                multibindingConnection.Bindings.Add(
                    new Binding("PanelActive")
                        {
                        Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo],
                        Mode = BindingMode.OneWay
                        });
                multibindingConnection.Bindings.Add(
                    new Binding("ReservePanelActive")
                        {
                        Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo],
                        Mode = BindingMode.OneWay
                        });
                multibindingConnection.Bindings.Add(
                    new Binding("Parallel")
                        {
                        Source = this.m_cna.CnaValueArray[this.m_cameraButtonNo],
                        Mode = BindingMode.OneWay
                        });
                multibindingConnection.Converter = new ConnectionIndicatorMultiValueConverter();
                multibindingConnection.Mode = BindingMode.OneWay;

                // Binding the control's own dependency property, not the label, is what lets
                // OnConnectionChanged set two elements (lblActive and bdrActive) from one
                // converted value.
                BindingOperations.SetBinding(this, MsuOverviewCameraPanelControl.ConnectionProperty, multibindingConnection);
                }
            }

        #endregion Constructors 

        #region Event Handling

        /// <summary>
        /// Handles the Click event of the btnCamNo control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void btnCamNo_Click(object sender, RoutedEventArgs e)
            {
            // The application-wide ButtonTrigger setting decides whether a plain select fires on
            // Click or on a left PreviewMouseDown. Each handler checks its own mode, so in a given
            // mode only one of the two raises the event.
            if ((Application.Current as Telririx.Msupc1.App).ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Click)
                {
                this.FireCameraSelected(this.m_cameraButtonNo, false, false);
                }
            }

        /// <summary>
        /// Handles the MouseDoubleClick event of the btnCamNo control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void btnCamNo_MouseDoubleClick(object sender, MouseButtonEventArgs e)
            {
            // A double-click always selects with active, whatever ButtonTrigger is set to.
            this.FireCameraSelected(this.m_cameraButtonNo, true, false);
            }


        /// <summary>
        /// Handles the PreviewMouseDown event of the btnCamNo control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void btnCamNo_PreviewMouseDown(object sender, MouseButtonEventArgs e)
            {
            Telririx.Msupc1.App app = Application.Current as Telririx.Msupc1.App;

            if (e.ChangedButton == MouseButton.Left && app.ButtonTrigger == Telririx.Msupc1.App.ButtonExecType.Down)
                {
                this.FireCameraSelected(this.m_cameraButtonNo, false, false);
                }

            // Runs for every mouse button, including the right button that opens the context menu,
            // and whether or not an event was raised.
            btnCamNo.Focus();
            }

        /// <summary>
        /// Handles the ContextMenuOpening event of the btnCamNo control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ContextMenuEventArgs"/> instance containing the event data.</param>
        private void btnCamNo_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Relies on the XAML order of the menu: item 0 is Active and item 1 is Parallel.
            // Reordering the menu would put these labels on the wrong entries.
            MenuItem item0 = btnCamNo.ContextMenu.Items[0] as MenuItem;
            if (item0 != null)
            {
                // The label shows the state when the menu opens. Both headers trigger the same
                // command, and that command raises the same flags in either state.
                if (m_cna.CnaValueArray[CameraButtonNo].ReservePanelActive)
                {
                    item0.Header = "Active OFF";
                }
                else
                {
                    item0.Header = "Active";
                }
            }

            MenuItem item1 = btnCamNo.ContextMenu.Items[1] as MenuItem;
            if (item1 != null)
            {
                if (m_cna.CnaValueArray[CameraButtonNo].Parallel)
                {
                    item1.Header = "Parallel OFF";
                }
                else
                {
                    item1.Header = "Parallel";
                }
            }
        }


        /// <summary>
        /// Handles the Executed event of the camselWithActiveCommand control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        private void CamselWithActiveCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            this.FireCameraSelected(this.m_cameraButtonNo, true, false);
            }

        /// <summary>
        /// Always true, so the Active entry is never greyed out; a disconnected camera can still be
        /// sent a select with active from the menu.
        /// </summary>
        private void CamselWithActiveCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Handles the Executed event of the camselWithParallelCommand control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.ExecutedRoutedEventArgs"/> instance containing the event data.</param>
        private void CamselWithParallelCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            this.FireCameraSelected(this.m_cameraButtonNo, false, true);
        }

        private void CamselWithParallelCommandCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The flags are read fresh each time WPF queries the command, for example when the
            // menu opens. Example: connected, panel active, not parallel gives true && (false ||
            // false) = false, so Parallel is disabled. With Parallel already on, the result is
            // true.
            bool connect = m_cna.CnaValueArray[CameraButtonNo].Connect;
            bool panel_active = m_cna.CnaValueArray[CameraButtonNo].PanelActive; ;
            bool parallel_active = m_cna.CnaValueArray[CameraButtonNo].Parallel;

            //parallel is only available if connected and either already parallel or not the active panel
            e.CanExecute = connect && (parallel_active || !panel_active);
        }

        public event CameraSelectDelegate CameraSelected;
        protected void FireCameraSelected(int cam_no, bool with_active, bool with_parallel)
            {
            // With no subscriber the press does nothing. A subscriber is the only place a
            // selection takes effect.
            if (CameraSelected != null)
                {
                CameraSelected(cam_no, with_active, with_parallel);
                }
            }

        #endregion Event Handling

        #region Helper

        private static void OnConnectionChanged(
            DependencyObject obj, DependencyPropertyChangedEventArgs args)
            {
            MsuOverviewCameraPanelControl control = (MsuOverviewCameraPanelControl)obj;

            // Reads the current effective value, which here is the same as args.NewValue.
            byte connState = (byte)obj.GetValue(MsuOverviewCameraPanelControl.ConnectionProperty);

            // Codes not listed fall to the default branch and show the off look. FindResource
            // throws if a key is missing from the application resources. The "as Brush" cast gives
            // null, and so no brush, if the resource is of another type.
            switch (connState)
                {
                case 1: // conn_active input disabled (yellow)
                    {
                    // Connection visual active (green and normal border),
                    // conn_active input only disabled (yellow).
                    control.lblActive.Background = Application.Current.FindResource("brushIndicatorYellow") as Brush;
                    // The border keeps the normal shadow brush in every coloured case; only the
                    // off case below uses brushIndicatorOffShadow.
                    control.bdrActive.BorderBrush = Application.Current.FindResource("brushIndicatorShadow") as Brush;
                    break;
                    }
                case 3: // conn_parallel panel
                case 7: // conn_active panel / no_conn panel active
                case 15: // conn_active panel / no_conn panel reserve active
                    {
                    // Connection panel connected in parallel mode means
                    // not displayed but in relation with another active
                    // connection panel.
                    control.lblActive.Background = Application.Current.FindResource("brushCloseIndicatorGreen") as Brush;
                    control.bdrActive.BorderBrush = Application.Current.FindResource("brushIndicatorShadow") as Brush;
                    break;
                    }
                case 9: // no_conn input active (shows orange!!!)
                case 11: // no_conn input active (shows orange!!!)
                    {
                    // Connection NOT active but input is enabled
                    // ATTENTION: no active connect TCO is shown by orange
                    control.lblActive.Background = Application.Current.FindResource("brushIndicatorOrange") as Brush;
                    control.bdrActive.BorderBrush = Application.Current.FindResource("brushIndicatorShadow") as Brush;
                    break;
                    }
                case 0: // conn_active input inactive
                case 2: // conn_reserve input inactive
                case 8: // no_conn input disabled
                case 10: // no_conn input disabled
                default:
                    {
                    // Connection NOT active
                    control.lblActive.Background = Application.Current.FindResource("brushIndicatorOff") as Brush;
                    control.bdrActive.BorderBrush = Application.Current.FindResource("brushIndicatorOffShadow") as Brush;
                    break;
                    }
                }
            }

        #endregion Helper
        }
    }
