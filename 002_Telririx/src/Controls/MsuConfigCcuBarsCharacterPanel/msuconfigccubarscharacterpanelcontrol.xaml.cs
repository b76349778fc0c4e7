/*
 * Lets an operator edit up to 20 bar-character rows for the camera selected on the msu object, and
 * rebinds the panel to that camera's entry in the Cnalib value array whenever the camera changes.
 * A camera change reaches SetCameraNo through a short dispatcher timer. SetCameraNo then binds the
 * bars button, a per-row enable-flag array, and each row's visibility and maximum length to that
 * camera's values. Each change of the flag array reloads the row texts from the camera values and
 * enables rows and buttons. Enter (key or button) checks the text and sends every row, Cancel
 * reloads it, and the bars button toggles the bars. CreateScanCommand packs read-back requests for
 * rows 1 to 20 into 61-byte buffers. Initialize must run once before the camera number changes,
 * because it creates the box array, the timer and the camera binding that the handlers rely on.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using Telririx.Common;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using Telririx.Common.MsuResources;
using Telririx.CommonControls;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuConfigCcuBarsCharacterPanel
{
    /// <summary>
    /// MsuConfigCcuBarsCharacterPanelControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuConfigCcuBarsCharacterPanelControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Set by Initialize; every camera lookup goes through its CnaValueArray indexed by
        /// m_cameraNo.
        /// </summary>
        private Cnalib m_cna             = null;
        /// <summary>
        /// Source object whose MsuCameraNo property drives CameraNoProperty.
        /// </summary>
        private object m_msu             = null;
        /// <summary>
        /// Index of the camera currently bound; -1 means no camera, and every lookup into
        /// CnaValueArray is guarded by m_cameraNo &gt;= 0.
        /// </summary>
        private int    m_cameraNo        = -1;
        /// <summary>
        /// Carries a pending camera number in its Tag from OnCameraNoChanged to
        /// CameraChangeTimer_Tick.
        /// </summary>
        private DispatcherTimer m_cameraChangeTimer = null;

        /// <summary>
        /// Registered under the name MsuCameraNo with default -1 and bound one way to the msu
        /// object's property of the same name; each change only queues SetCameraNo through the
        /// timer.
        /// </summary>
        public static readonly DependencyProperty CameraNoProperty = DependencyProperty.Register(
                "MsuCameraNo",
                typeof(int),
                typeof(MsuConfigCcuBarsCharacterPanelControl),
                new PropertyMetadata(-1, OnCameraNoChanged)
            );

        /// <summary>
        /// One flag per row, produced by BarsCharacterMultiValueConverter from ReservePanelActive,
        /// Parallel and BarsCharacter; element i enables box i.
        /// </summary>
        public static readonly DependencyProperty BarsCharacterProperty = DependencyProperty.Register(
                "BarsCharacter",
                typeof(Boolean[]),
                typeof(MsuConfigCcuBarsCharacterPanelControl),
                new PropertyMetadata(OnBarsCharacterChanged)
            );

        /// <summary>
        /// Number of usable rows: the camera's BarsCharacterMax.m_row clamped to at most 20, or 20
        /// while no camera is set (m_row 8 gives 8, m_row 32 gives 20).
        /// </summary>
        private int MaxRow
        {
            get
            {
                if (m_cameraNo >= 0)
                {
                    return Math.Min((int)m_cna.CnaValueArray[m_cameraNo].BarsCharacterMax.m_row, 20);
                }
                return 20;
            }
        }

        /// <summary>
        /// Row boxes in display order; index i holds tbBarChara(i+1), so row numbers shown to the
        /// user are index + 1.
        /// </summary>
        private TextBox[] array_BarChar = new TextBox[20];

        public MsuConfigCcuBarsCharacterPanelControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The array is filled before the camera binding is set, and the timer is created before
        /// it, so the change callback that the binding can raise finds both ready.
        /// </summary>
        public void Initialize(Cnalib cna, object msu)
        {
            this.m_cna = cna;
            this.m_msu = msu;

            array_BarChar[0] = tbBarChara1;
            array_BarChar[1] = tbBarChara2;
            array_BarChar[2] = tbBarChara3;
            array_BarChar[3] = tbBarChara4;
            array_BarChar[4] = tbBarChara5;
            array_BarChar[5] = tbBarChara6;
            array_BarChar[6] = tbBarChara7;
            array_BarChar[7] = tbBarChara8;
            array_BarChar[8] = tbBarChara9;
            array_BarChar[9] = tbBarChara10;
            array_BarChar[10] = tbBarChara11;
            array_BarChar[11] = tbBarChara12;
            array_BarChar[12] = tbBarChara13;
            array_BarChar[13] = tbBarChara14;
            array_BarChar[14] = tbBarChara15;
            array_BarChar[15] = tbBarChara16;
            array_BarChar[16] = tbBarChara17;
            array_BarChar[17] = tbBarChara18;
            array_BarChar[18] = tbBarChara19;
            array_BarChar[19] = tbBarChara20;

            // Removes each box's default context menu, so text can't be edited through it.
            foreach (var textBox in array_BarChar)
            {
                textBox.ContextMenu = null;
            }

            // The 10 ms interval moves the rebinding out of the property-change callback onto a
            // later dispatcher turn.
            m_cameraChangeTimer      = new DispatcherTimer();
            m_cameraChangeTimer.Tick += CameraChangeTimer_Tick;
            m_cameraChangeTimer.Interval = TimeSpan.FromMilliseconds(10);

            // From here on, the msu object's camera number flows into CameraNoProperty and
            // OnCameraNoChanged.
            Binding bindingCameraNo = new Binding("MsuCameraNo");
            bindingCameraNo.Source = this.m_msu;
            bindingCameraNo.Mode = BindingMode.OneWay;
            BindingOperations.SetBinding(this, CameraNoProperty, bindingCameraNo);

            // All controls start disabled; only the bindings made in SetCameraNo, and
            // OnBarsCharacterChanged, enable them.
            this.btnBarsOn.IsEnabled = false;

            foreach (var textBox in array_BarChar)
            {
                textBox.IsEnabled = false;
            }
            this.btnCancel.IsEnabled = false;
            this.btnEnter.IsEnabled  = false;
        }
        public Cnalib GetCna()
        {
            return this.m_cna;
        }
        public string GetPanelName()
        {
            return "Bars Character";
        }

        public PanelId GetPanelId()
        {
            return PanelId.PI_CONFIG_CCU_BARS_CHARACTER;
        }
        public int GetCameraNo()
        {
            return this.m_cameraNo;
        }
        private static void OnCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuConfigCcuBarsCharacterPanelControl control = (MsuConfigCcuBarsCharacterPanelControl)obj;
            int cameraNo                                  = (int)obj.GetValue(CameraNoProperty);
            // The Tag is overwritten on each change, so when the timer ticks it carries the latest
            // camera number.
            control.m_cameraChangeTimer.Tag = cameraNo;
            control.m_cameraChangeTimer.Start();
        }

        /// <summary>
        /// Stops the timer first so it fires once per change, then applies the stored camera
        /// number.
        /// </summary>
        private void CameraChangeTimer_Tick(object sender, EventArgs e)
        {
            DispatcherTimer timer = sender as DispatcherTimer;
            timer.Stop();
            int cameraNo = (int)timer.Tag;
            
            SetCameraNo(cameraNo);
        }
        /// <summary>
        /// m_cameraNo is assigned before any binding is made, because setting the BarsCharacter
        /// binding can call OnBarsCharacterChanged, which reads the new camera's values through
        /// m_cameraNo.
        /// </summary>
        private void SetCameraNo(int cameraNo)
        {
            m_cameraNo = cameraNo;

            // Old bindings still point at the previous camera's value object and are removed
            // first; with a camera number below 0 they stay removed, and the button and flag array
            // keep their last local values.
            if (BindingOperations.IsDataBound(btnBarsOn, Button.StyleProperty))
            {
                BindingOperations.ClearBinding(btnBarsOn, Button.StyleProperty);
            }
            if (BindingOperations.IsDataBound(btnBarsOn, Button.IsEnabledProperty))
            {
                BindingOperations.ClearBinding(btnBarsOn, Button.IsEnabledProperty);
            }
            if (BindingOperations.IsDataBound(this, BarsCharacterProperty))
            {
                BindingOperations.ClearBinding(this, BarsCharacterProperty);
            }

            if (m_cameraNo >= 0)
            {
                // The bars button's style follows ModeBarsOn through the blue-button converter.
                Binding bindingBarsOn = new Binding("ModeBarsOn");
                bindingBarsOn.Source      = m_cna.CnaValueArray[this.m_cameraNo];
                bindingBarsOn.Mode        = BindingMode.OneWay;
                bindingBarsOn.Converter   = new CnaBoolValueToBlueCustomButtonStyleConverter();
                BindingOperations.SetBinding(btnBarsOn, Button.StyleProperty, bindingBarsOn);

                // The two calls produce nine values in this order: Connect, ReservePanelActive,
                // Parallel, ReserveIrisMbActive, ModeBarsOn, then Connect, ReservePanelActive,
                // Parallel, ReserveIrisMbActive again. EnableMultiValueConverter receives them in
                // that order.
                MultiBinding onMulti = new MultiBinding();
                Collection<BindingBase> onBindings = onMulti.Bindings;
                AddBindingCollection(onBindings, "ModeBarsOn");
                AddBindingCollection(onBindings, null);
                onMulti.Converter = new EnableMultiValueConverter();
                onMulti.Mode      = BindingMode.OneWay;
                BindingOperations.SetBinding(btnBarsOn, Button.IsEnabledProperty, onMulti);

                // Any change to these three sources recomputes the flag array and so runs
                // OnBarsCharacterChanged.
                MultiBinding multi   = new MultiBinding();
                Collection<BindingBase> bindings = multi.Bindings;
                Binding bindingReservePanelActive = new Binding("ReservePanelActive");
                bindingReservePanelActive.Source  = m_cna.CnaValueArray[this.m_cameraNo];
                bindingReservePanelActive.Mode    = BindingMode.OneWay;
                bindings.Add(bindingReservePanelActive);
                Binding bindingParallel           = new Binding("Parallel");
                bindingParallel.Source            = m_cna.CnaValueArray[this.m_cameraNo];
                bindingParallel.Mode              = BindingMode.OneWay;
                bindings.Add(bindingParallel);
                Binding bindingReserveMode        = new Binding("BarsCharacter");
                bindingReserveMode.Source         = m_cna.CnaValueArray[this.m_cameraNo];
                bindingReserveMode.Mode           = BindingMode.OneWay;
                bindings.Add(bindingReserveMode);

                multi.Converter = new BarsCharacterMultiValueConverter();
                multi.Mode      = BindingMode.OneWay;
                BindingOperations.SetBinding(this, BarsCharacterProperty, multi);

                for (int i=0; i<array_BarChar.Length; i++)
                {
                    Binding bindingVisibility            = new Binding("BarsCharacterMax");
                    bindingVisibility.Source             = m_cna.CnaValueArray[this.m_cameraNo];
                    bindingVisibility.Mode               = BindingMode.OneWay;
                    bindingVisibility.Converter          = new BarsCharacterVisibilityConverter();
                    // The parameter is the 1-based row number (box index 0 gets 1), which
                    // BarsCharacterVisibilityConverter receives together with BarsCharacterMax.
                    bindingVisibility.ConverterParameter = i + 1;
                    BindingOperations.SetBinding(array_BarChar[i], TextBox.VisibilityProperty, bindingVisibility);

                    Binding bindingMaxLength       = new Binding("BarsCharacterMax");
                    bindingMaxLength.Source        = m_cna.CnaValueArray[this.m_cameraNo];
                    bindingMaxLength.Mode          = BindingMode.OneWay;
                    bindingMaxLength.Converter     = new BarsCharacterMaxColumnConverter();
                    BindingOperations.SetBinding(array_BarChar[i], TextBox.MaxLengthProperty, bindingMaxLength);
                }

            }
        }
        /// <summary>
        /// Appends Connect, ReservePanelActive, Parallel and ReserveIrisMbActive, then propertyName
        /// if it is not null or empty. The order is part of the contract with the converter that
        /// reads the values by position. With no camera set, nothing is added.
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            if (m_cameraNo >= 0)
            {
                Binding bindingConnect            = new Binding("Connect");
                bindingConnect.Source             = m_cna.CnaValueArray[this.m_cameraNo];
                bindingConnect.Mode               = BindingMode.OneWay;
                bindings.Add(bindingConnect);

                Binding bindingReservePanelActive = new Binding("ReservePanelActive");
                bindingReservePanelActive.Source  = m_cna.CnaValueArray[this.m_cameraNo];
                bindingReservePanelActive.Mode    = BindingMode.OneWay;
                bindings.Add(bindingReservePanelActive);
                Binding bindingParallel           = new Binding("Parallel");
                bindingParallel.Source            = m_cna.CnaValueArray[this.m_cameraNo];
                bindingParallel.Mode              = BindingMode.OneWay;
                bindings.Add(bindingParallel);

                Binding bindingReserveIrisMbActive = new Binding("ReserveIrisMbActive");
                bindingReserveIrisMbActive.Source  = m_cna.CnaValueArray[this.m_cameraNo];
                bindingReserveIrisMbActive.Mode    = BindingMode.OneWay;
                bindings.Add(bindingReserveIrisMbActive);

                if (!string.IsNullOrEmpty(propertyName))
                {
                    Binding bindingParam = new Binding(propertyName);
                    bindingParam.Source  = m_cna.CnaValueArray[this.m_cameraNo];
                    bindingParam.Mode    = BindingMode.OneWay;
                    bindings.Add(bindingParam);
                }
            }
        }
        /// <summary>
        /// Runs whenever the flag array changes, and first reloads every row from the camera
        /// values, so any text typed but not yet sent is replaced.
        /// </summary>
        private static void OnBarsCharacterChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            MsuConfigCcuBarsCharacterPanelControl control = (MsuConfigCcuBarsCharacterPanelControl)obj;
            Boolean[] barsCharacter                       = (Boolean[])obj.GetValue(BarsCharacterProperty);
            control.ResetBarsCharacter();

            // Boxes beyond the array's length keep their previous IsEnabled; a null or empty array
            // enables none of them.
            if ((barsCharacter != null) && (barsCharacter.Length > 0))
            {
                for (int i = 0; i < barsCharacter.Length; i++)
                {
                    control.array_BarChar[i].IsEnabled = barsCharacter[i];
                }
            }

            // Enter and Cancel are enabled only while at least one row box is enabled.
            bool enable = false;
            foreach (var barsChar in control.array_BarChar)
            {
                if (barsChar.IsEnabled)
                {
                    enable = true;
                    break;
                }
            }
            control.btnCancel.IsEnabled = enable;
            control.btnEnter.IsEnabled  = enable;
        }

        /// <summary>
        /// Checks all rows up to MaxRow and sends only if every one passes; one bad row blocks the
        /// whole send.
        /// </summary>
        private void SendBarsCharacter()
        {
            int maxRow = this.MaxRow;
            string[] barsChar = new string[maxRow];
            List<int> err     = new List<int>();

            // With no usable rows there is nothing to check or send.
            if (maxRow < 1)
            {
                return;
            }

            // Each failing row is listed once: the inner loop stops at the first bad character.
            for (int i = 0; i < maxRow; i++)
            {
                for (int j = 0; j < array_BarChar[i].Text.Length; j++)
                {
                    int c = array_BarChar[i].Text[j];
                    // Only printable ASCII, space (0x20) through tilde (0x7E), is allowed; a tab
                    // (0x09) or 'é' (0xE9) fails.
                    if ((c < 0x20) || (0x7e < c))
                    {
                        err.Add(i + 1);
                        break;
                    }
                }
            }

            // Builds a comma-separated list of 1-based row numbers, such as bad rows 3 and 7
            // giving "3, 7", and inserts it into the BarsCharacterErrorMessage resource.
            if (err.Count > 0)
            {
                string value = "";
                foreach (var no in err)
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        value += ", ";
                    }
                    value += no;
                }

                string caption = (string)App.Current.FindResource("ErrorCaption");
                MessageBoxBlackWindow.Show(
                    string.Format((string)App.Current.FindResource("BarsCharacterErrorMessage"), value),
                    caption,
                    MessageBoxButton.OK
                );
                return;
            }

            // Every row up to MaxRow is sent, including rows that are disabled, and empty rows are
            // sent as empty strings.
            for (int i = 0; i < maxRow; i++)
            {
                barsChar[i] = array_BarChar[i].Text;
            }

            this.m_cna.SendBarsCharacters(barsChar);
        }

        /// <summary>
        /// Copies the camera's stored values into the boxes by index; rows whose value is not valid
        /// become empty. Needs m_cameraNo to be a valid index.
        /// </summary>
        private void ResetBarsCharacter()
        {
            CnaStringValue[] barsCharacter = m_cna.CnaValueArray[m_cameraNo].BarsCharacter;
            for (int i=0; i<barsCharacter.Length; i++)
            {
                if (barsCharacter[i].m_valid)
                {
                    array_BarChar[i].Text = barsCharacter[i].m_value;
                }
                else
                {
                    array_BarChar[i].Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Handler for the first row only: Shift+Tab wraps to the last usable row with the caret at
        /// the end, and Enter sends. With MaxRow 8, Shift+Tab in row 1 moves to row 8.
        /// </summary>
        private void tbBarChara1_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            int maxRow = MaxRow;

            if (maxRow < 1)
            {
                return;
            }

            switch (e.Key)
            {
                case Key.Tab:
                    // Other modifiers such as Ctrl+Shift leave the key to normal focus handling.
                    if (Keyboard.Modifiers == ModifierKeys.Shift)
                    {
                        Keyboard.Focus(array_BarChar[maxRow - 1]);
                        array_BarChar[maxRow - 1].Select(array_BarChar[maxRow - 1].Text.Length, 0);
                        e.Handled = true;
                    }
                    break;

                case Key.Return:
                    SendBarsCharacter();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Handles rows 2 to 20, and only the row at MaxRow - 1 wraps Tab forward to row 1. With
        /// MaxRow 1 that row is row 1, which uses the other handler, so no wrap happens.
        /// </summary>
        private void tbBarChara_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            int maxRow = MaxRow;

            if (maxRow < 1)
            {
                return;
            }

            // Identity comparison with the last usable box; a box below MaxRow - 1 only reacts to
            // Enter.
            if (tb == array_BarChar[maxRow - 1])
            {
                switch (e.Key)
                {
                    case Key.Tab:
                        if (Keyboard.Modifiers == ModifierKeys.None)
                        {
                            Keyboard.Focus(tbBarChara1);
                            tbBarChara1.Select(tbBarChara1.Text.Length, 0);
                            e.Handled = true;
                        }
                        break;

                    case Key.Return:
                        SendBarsCharacter();
                        break;

                    default:
                        break;
                }
            }
            else
            {
                // Enter is not marked handled, so the key event continues after the send.
                if (e.Key ==Key.Return)
                {
                    SendBarsCharacter();
                }
            }
        }

        /// <summary>
        /// Each action has both a Click and a mouse-down handler; the application's ButtonTrigger
        /// lets exactly one of the pair run per press.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
			if (((App)App.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                ResetBarsCharacter();
            }
        }

        private void btnCancel_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
			if (((App)App.Current).ButtonTrigger == App.ButtonExecType.Down)
			{
                ResetBarsCharacter();
			}
        }

        private void btnEnter_Click(object sender, RoutedEventArgs e)
        {
            if (((App)App.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendBarsCharacter();
            }
        }

        private void btnEnter_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
			if (((App)App.Current).ButtonTrigger == App.ButtonExecType.Down)
			{
                SendBarsCharacter();
			}
        }

        private void btnBarsOn_Click(object sender, RoutedEventArgs e)
        {
			if (((App)App.Current).ButtonTrigger == App.ButtonExecType.Click)
            {
                SendBars();
            }
        }

        private void btnBarsOn_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
			if (((App)App.Current).ButtonTrigger == App.ButtonExecType.Down)
			{
                SendBars();
			}
        }

        /// <summary>
        /// When AllOn is set, toggles the bars by sending the opposite of the camera's current
        /// ModeBarsOn value. Otherwise it sends SendModeBarsOnCom(false) without checking the
        /// camera.
        /// </summary>
        private void SendBars()
        {
            if (this.m_cna.AllOn)
            {
                // The toggle is skipped when no camera is set or its ModeBarsOn value is not
                // valid, because its current state is unknown.
                if ((this.m_cameraNo >= 0) && (this.m_cna.CnaValueArray[this.m_cameraNo].ModeBarsOn.m_valid))
                {
                    this.m_cna.SendModeBarsOnCom(true, CommandModifier.CM_ABS, !this.m_cna.CnaValueArray[this.m_cameraNo].ModeBarsOn.m_value, false);
                }
            }
            else
            {
                this.m_cna.SendModeBarsOnCom(false, CommandModifier.CM_REL, false, false);
            }
        }

        /// <summary>
        /// Adds a read request for each row 1 to 20 to the buffer com. Full buffers go to coms, and
        /// the caller gets back the last, partly filled buffer through com.
        /// </summary>
        public void CreateScanCommand(List<Byte[]> coms, ref Byte[] com)
        {
            App app = (App)App.Current;
            int cameraNo = app.Cna.CameraNo.m_value;
            for (byte barsNo = 1; barsNo <= 20; barsNo ++)
            {
                // A false result with com[0] above 0 moves the buffer into coms and retries the
                // same row with a fresh one. The loop stops once the call returns true or com[0]
                // is 0.
                while (!app.Cna.SendBarsCharacterReqCom(false, barsNo, com, true) && (com[0] > 0))
                {
                    AddComsAndNewCom(coms, ref com);
                }
            }
        }

        /// <summary>
        /// The stored array is no longer referenced by com, so later requests can't overwrite a
        /// buffer already in the list.
        /// </summary>
        private void AddComsAndNewCom(List<Byte[]> coms, ref Byte[] com)
        {
            coms.Add(com);
            // Each new buffer is 61 bytes with byte 0 set to 0, the value the loop in
            // CreateScanCommand tests.
            com = new Byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            com[0] = 0x00;
        }
    }
}
