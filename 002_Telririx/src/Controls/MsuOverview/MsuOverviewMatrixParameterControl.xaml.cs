/*
 * Drives one camera's colour-matrix panel in two directions. Initialize stores the shared Cnalib
 * and gathers the sixteen hue and saturation items into arrays. SetCameraNo then disables every
 * item, drops old bindings, and from a thread-pool item marshalled back to the UI thread binds
 * each item's text and enable state to that camera's entry in CnaValueArray. Operator actions go
 * the other way: each handler forwards its value with a command modifier to a Send...Com call on
 * m_cna. The clear routines send clears in a fixed, paced order, and CopyPanel packs every valid
 * setting into 61-byte buffers and resends them to the chosen cameras.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.CommandPanelIF;
using Telririx.CommonControls;
using Telririx.Controls.MsuAnalogItem;
using Telririx.Controls.MsuNormalItem;
using Telririx.Controls.MsuRadioItem;
using Telririx.Msupc1;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewMatrixParameterControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewMatrixParameterControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// A value of -1 means no camera is bound. SetCameraNo, AddBindingCollection and CopyPanel
        /// all skip their work while it is negative. When it is non-negative it indexes
        /// m_cna.CnaValueArray, so it must stay within that array's range.
        /// </summary>
        private int m_cameraNo = (-1);

        // MATRIX HUE.
        private MsuAnalogItem.MsuAnalogItemControl[]     m_matrixHueControl      = new MsuAnalogItem.MsuAnalogItemControl[16];
        /// <summary>
        /// Property names on a CnaValueArray entry, in the same order as m_matrixHueControl: index
        /// i names the property for item Hue(i+1), so index 0 binds Hue1 to Matrix1Hue. SetCameraNo
        /// uses the same string for the text binding and as the last child of the enable
        /// MultiBinding, so this array must keep sixteen entries that line up with the control
        /// array.
        /// </summary>
        public static string[] m_matrixHuePropName = new string[] {
            "Matrix1Hue",  "Matrix2Hue",  "Matrix3Hue",  "Matrix4Hue",
            "Matrix5Hue",  "Matrix6Hue",  "Matrix7Hue",  "Matrix8Hue",
            "Matrix9Hue",  "Matrix10Hue", "Matrix11Hue", "Matrix12Hue",
            "Matrix13Hue", "Matrix14Hue", "Matrix15Hue", "Matrix16Hue",
        };

        // MATRIX SATURATION.
        private MsuAnalogItem.MsuAnalogItemControl[] m_matrixSaturationControl = new MsuAnalogItem.MsuAnalogItemControl[16];
        /// <summary>
        /// Saturation counterpart of m_matrixHuePropName: index i belongs to item Saturation(i+1),
        /// so index 15 binds Saturation16 to Matrix16Saturation. It must stay as long as
        /// m_matrixSaturationControl, because SetCameraNo indexes both arrays with the same loop
        /// counter.
        /// </summary>
        public static string[] m_matrixSaturationPropName = new string[] {
            "Matrix1Saturation",   "Matrix2Saturation",  "Matrix3Saturation",  "Matrix4Saturation",
            "Matrix5Saturation",   "Matrix6Saturation",  "Matrix7Saturation",  "Matrix8Saturation",
            "Matrix9Saturation",   "Matrix10Saturation", "Matrix11Saturation", "Matrix12Saturation",
            "Matrix13Saturation", "Matrix14Saturation", "Matrix15Saturation", "Matrix16Saturation",
        };

        /// <summary>
        /// カメラ制御パラメータの状態
        /// </summary>
        /// <remarks>
        /// true:初期化済み
        /// false:初期化されていない
        /// </remarks>
        public bool IsInitializedPrmCtrl { get; internal set; }

        /// <summary>
        /// The one Cnalib shared by every handler, every binding source and CopyPanel. It is set
        /// only by Initialize and set back to null by Uninitialize, so none of those paths may run
        /// outside that window without dereferencing null.
        /// </summary>
        private Cnalib m_cna;

        /// <summary>
        /// Only builds the XAML tree. Both item arrays keep sixteen null slots until Initialize
        /// fills them, so SetCameraNo, whose loops dereference every slot, must not be called
        /// before Initialize.
        /// </summary>
        public MsuOverviewMatrixParameterControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// CNAの初期化処理
        /// </summary>
        /// <remarks>
        /// 同時に制御する表示制御部品の配列と、更新方法を設定する
        /// </remarks>
        public void Initialize(Cnalib cna)
        {
            // The guard turns a second call into a no-op, even when a different Cnalib is passed.
            // The first instance stays in use until Uninitialize clears the flag and Initialize
            // runs again.
            if (!IsInitializedPrmCtrl)
            {
                // CNA
                m_cna = cna;

                // コントロールをまとめる
                m_matrixHueControl[0]       = Hue1;
                // Slot i holds Hue(i+1), so the array lines up index for index with
                // m_matrixHuePropName and with the zero-based index the Hue handlers pass: Hue1
                // sits in slot 0 and Hue16 in slot 15.
                m_matrixHueControl[1]       = Hue2;
                m_matrixHueControl[2]       = Hue3;
                m_matrixHueControl[3]       = Hue4;
                m_matrixHueControl[4]       = Hue5;
                m_matrixHueControl[5]       = Hue6;
                m_matrixHueControl[6]       = Hue7;
                m_matrixHueControl[7]       = Hue8;
                m_matrixHueControl[8]       = Hue9;
                m_matrixHueControl[9]       = Hue10;
                m_matrixHueControl[10]      = Hue11;
                m_matrixHueControl[11]      = Hue12;
                m_matrixHueControl[12]      = Hue13;
                m_matrixHueControl[13]      = Hue14;
                m_matrixHueControl[14]      = Hue15;
                m_matrixHueControl[15]      = Hue16;

                // The same slot rule applies to saturation: Saturation1 goes in slot 0 and
                // Saturation16 in slot 15, matching the index the Saturation handlers send and
                // m_matrixSaturationPropName.
                m_matrixSaturationControl[0]        = Saturation1;
                m_matrixSaturationControl[1]        = Saturation2;
                m_matrixSaturationControl[2]        = Saturation3;
                m_matrixSaturationControl[3]        = Saturation4;
                m_matrixSaturationControl[4]        = Saturation5;
                m_matrixSaturationControl[5]        = Saturation6;
                m_matrixSaturationControl[6]        = Saturation7;
                m_matrixSaturationControl[7]        = Saturation8;
                m_matrixSaturationControl[8]        = Saturation9;
                m_matrixSaturationControl[9]        = Saturation10;
                m_matrixSaturationControl[10]       = Saturation11;
                m_matrixSaturationControl[11]       = Saturation12;
                m_matrixSaturationControl[12]       = Saturation13;
                m_matrixSaturationControl[13]       = Saturation14;
                m_matrixSaturationControl[14]       = Saturation15;
                m_matrixSaturationControl[15]       = Saturation16;

                // 強制操作禁止にする.
                btnMatrixOff.Enable = false;
                // Every item starts disabled because no camera is bound yet and m_cameraNo is
                // still -1. Items come back on through the enable MultiBindings that SetCameraNo
                // attaches for a non-negative camera.
                btnPresetMatrix.Enable = false;
                PresetMatrixType.Enable = false;
                btnUserMatrix.Enable        = false;
                RG.Enable                   = false;
                GB.Enable                   = false;
                BR.Enable                   = false;
                GR.Enable                   = false;
                BG.Enable                   = false;
                RB.Enable                   = false;

                btnMultiMatrix.Enable       = false;
                // These loops depend on the slots filled just above, so the array assignments must
                // stay ahead of them.
                for (int i = 0; i < m_matrixHueControl.Length; i++)
                {
                    m_matrixHueControl[i].Enable = false;
                }
                for (int i = 0; i < m_matrixSaturationControl.Length; i++)
                {
                    m_matrixSaturationControl[i].Enable = false;
                }

                btnAdaptiveMatrix.Enable = false;

                // 名前制御を反映する.
                btnMatrixOff.LabelVisibility = Visibility.Collapsed;
                // Labels are collapsed on every item, so each item shows only its value or its
                // button. SetCameraNo does not touch label visibility, so this choice holds for
                // the life of the control.
                btnPresetMatrix.LabelVisibility = Visibility.Collapsed;
                PresetMatrixType.LabelControl.Visibility = Visibility.Collapsed;
                btnUserMatrix.LabelVisibility = Visibility.Collapsed;
                RG.LabelControl.Visibility = Visibility.Collapsed;
                GB.LabelControl.Visibility = Visibility.Collapsed;
                BR.LabelControl.Visibility = Visibility.Collapsed;
                GR.LabelControl.Visibility = Visibility.Collapsed;
                BG.LabelControl.Visibility = Visibility.Collapsed;
                RB.LabelControl.Visibility = Visibility.Collapsed;
                foreach (var t in m_matrixHueControl) { t.LabelControl.Visibility = Visibility.Collapsed; }
                foreach (var t in m_matrixSaturationControl) { t.LabelControl.Visibility = Visibility.Collapsed; }
                btnAdaptiveMatrix.LabelVisibility = Visibility.Collapsed;

                // Set last, so the flag reports true only after the arrays, the disabled states
                // and the label visibility are all in place.
                IsInitializedPrmCtrl = true;
            }
        }

        /// <summary>
        /// CNAの解放処理
        /// </summary>
        public void Uninitialize()
        {
            // Acts only after a completed Initialize, so calling it twice leaves the control as
            // the first call left it.
            if (IsInitializedPrmCtrl)
            {
                // m_cna is dropped before SetCameraNo(-1). This order works because, with a
                // negative camera number, every queued binding block and AddBindingCollection skip
                // the code that reads m_cna.
                m_cna = null;

                // Camera -1 disables every item and clears every binding, so nothing stays
                // attached to the previous CnaValueArray entry.
                SetCameraNo(-1);
                // Cleared last, which lets a later Initialize store a new Cnalib and rebuild the
                // item arrays.
                IsInitializedPrmCtrl = false;
            }
        }

        /// <summary>
        /// CNAの取得
        /// </summary>
        /// <returns>Cnalib</returns>
        public Cnalib GetCna()
        {
            // Returns null before Initialize and after Uninitialize, because only those two
            // methods assign m_cna.
            return m_cna;
        }

        #region ICommandPanel メンバ

        public string GetPanelName()
        {
            // A fixed name that does not depend on the bound camera or on the initialization
            // state.
            return "Matrix";
        }

        public PanelId GetPanelId()
        {
            // Like the name, the identifier is the same for every instance and every camera.
            return PanelId.PI_OVERVIEW_MATRIX;
        }

        /// <summary>
        /// 制御対象のカメラ番号を取得
        /// </summary>
        /// <returns>カメラ番号</returns>
        public int GetCameraNo()
        {
            // Returns -1 after construction, after Uninitialize, and whenever SetCameraNo was last
            // called with a negative number.
            return m_cameraNo;
        }

        /// <summary>
        /// 制御対象のカメラ番号の設定
        /// </summary>
        /// <param name="cameraNo">カメラ番号</param>
        public void SetCameraNo(int cameraNo)
        {
            // Stored first because the queued binding blocks read this field when they run; they
            // do not capture the argument. If SetCameraNo(2) is followed by SetCameraNo(5) before
            // the first work item runs, both work items bind to entry 5.
            m_cameraNo = cameraNo;

            // 強制操作禁止にする.
            btnMatrixOff.Enable = false;
            // All items are forced off before rebinding. They stay inactive until the new enable
            // bindings are attached, and stay inactive for good when cameraNo is negative, since
            // no enable binding is then created.
            btnPresetMatrix.Enable = false;
            PresetMatrixType.Enable = false;
            btnUserMatrix.Enable = false;
            RG.Enable = false;
            GB.Enable = false;
            BR.Enable = false;
            GR.Enable = false;
            BG.Enable = false;
            RB.Enable = false;

            btnMultiMatrix.Enable = false;
            for (int i = 0; i < m_matrixHueControl.Length; i++)
            {
                m_matrixHueControl[i].Enable = false;
            }
            for (int i = 0; i < m_matrixSaturationControl.Length; i++)
            {
                m_matrixSaturationControl[i].Enable = false;
            }

            btnAdaptiveMatrix.Enable = false;

            // バインディングを解除しておく.
            if (BindingOperations.IsDataBound(this.btnMatrixOff, MsuRadioItemControl.StateProperty))
                BindingOperations.ClearBinding(this.btnMatrixOff, MsuRadioItemControl.StateProperty);
            // Each binding is removed only when one is present. On the first call after Initialize
            // nothing is bound yet, and all these checks pass without effect.
            if (BindingOperations.IsDataBound(this.btnMatrixOff, MsuRadioItemControl.EnableProperty))
                BindingOperations.ClearBinding(this.btnMatrixOff, MsuRadioItemControl.EnableProperty);

            if (BindingOperations.IsDataBound(this.btnPresetMatrix, MsuRadioItemControl.StateProperty))
                BindingOperations.ClearBinding(this.btnPresetMatrix, MsuRadioItemControl.StateProperty);
            if (BindingOperations.IsDataBound(this.btnPresetMatrix, MsuRadioItemControl.EnableProperty))
                BindingOperations.ClearBinding(this.btnPresetMatrix, MsuRadioItemControl.EnableProperty);

            // For the preset type and the analog items, the shown value is bound on the inner
            // TextBoxControl's Text property, while the enable state is bound on the item itself.
            // Both targets therefore need clearing.
            if (BindingOperations.IsDataBound(this.PresetMatrixType.TextBoxControl, TextBox.TextProperty))
                BindingOperations.ClearBinding(this.PresetMatrixType.TextBoxControl, TextBox.TextProperty);
            if (BindingOperations.IsDataBound(this.PresetMatrixType, MsuNormalItemControl.EnableProperty))
                BindingOperations.ClearBinding(this.PresetMatrixType, MsuNormalItemControl.EnableProperty);

            if (BindingOperations.IsDataBound(this.btnUserMatrix, MsuRadioItemControl.StateProperty))
                BindingOperations.ClearBinding(this.btnUserMatrix, MsuRadioItemControl.StateProperty);
            if (BindingOperations.IsDataBound(this.btnUserMatrix, MsuRadioItemControl.EnableProperty))
                BindingOperations.ClearBinding(this.btnUserMatrix, MsuRadioItemControl.EnableProperty);

            // The analog items are cleared in the order RG, GB, BR, GR, BG, RB, the same order in
            // which Initialize disables them and the queued blocks below rebind them.
            if (BindingOperations.IsDataBound(this.RG.TextBoxControl, TextBox.TextProperty))
                BindingOperations.ClearBinding(this.RG.TextBoxControl, TextBox.TextProperty);
            if (BindingOperations.IsDataBound(this.RG, MsuAnalogItemControl.EnableProperty))
                BindingOperations.ClearBinding(this.RG, MsuAnalogItemControl.EnableProperty);

            if (BindingOperations.IsDataBound(this.GB.TextBoxControl, TextBox.TextProperty))
                BindingOperations.ClearBinding(this.GB.TextBoxControl, TextBox.TextProperty);
            if (BindingOperations.IsDataBound(this.GB, MsuAnalogItemControl.EnableProperty))
                BindingOperations.ClearBinding(this.GB, MsuAnalogItemControl.EnableProperty);

            if (BindingOperations.IsDataBound(this.BR.TextBoxControl, TextBox.TextProperty))
                BindingOperations.ClearBinding(this.BR.TextBoxControl, TextBox.TextProperty);
            if (BindingOperations.IsDataBound(this.BR, MsuAnalogItemControl.EnableProperty))
                BindingOperations.ClearBinding(this.BR, MsuAnalogItemControl.EnableProperty);

            if (BindingOperations.IsDataBound(this.GR.TextBoxControl, TextBox.TextProperty))
                BindingOperations.ClearBinding(this.GR.TextBoxControl, TextBox.TextProperty);
            if (BindingOperations.IsDataBound(this.GR, MsuAnalogItemControl.EnableProperty))
                BindingOperations.ClearBinding(this.GR, MsuAnalogItemControl.EnableProperty);

            if (BindingOperations.IsDataBound(this.BG.TextBoxControl, TextBox.TextProperty))
                BindingOperations.ClearBinding(this.BG.TextBoxControl, TextBox.TextProperty);
            if (BindingOperations.IsDataBound(this.BG, MsuAnalogItemControl.EnableProperty))
                BindingOperations.ClearBinding(this.BG, MsuAnalogItemControl.EnableProperty);

            if (BindingOperations.IsDataBound(this.RB.TextBoxControl, TextBox.TextProperty))
                BindingOperations.ClearBinding(this.RB.TextBoxControl, TextBox.TextProperty);
            if (BindingOperations.IsDataBound(this.RB, MsuAnalogItemControl.EnableProperty))
                BindingOperations.ClearBinding(this.RB, MsuAnalogItemControl.EnableProperty);

            // Like the other radio items, the multi-matrix button has its State and Enable
            // bindings on the control itself rather than on an inner text box.
            if (BindingOperations.IsDataBound(this.btnMultiMatrix, MsuRadioItemControl.StateProperty))
                BindingOperations.ClearBinding(this.btnMultiMatrix, MsuRadioItemControl.StateProperty);
            if (BindingOperations.IsDataBound(this.btnMultiMatrix, MsuRadioItemControl.EnableProperty))
                BindingOperations.ClearBinding(this.btnMultiMatrix, MsuRadioItemControl.EnableProperty);

            // Index i here is the same slot that the rebinding loop below uses with
            // m_matrixHuePropName[i], so clearing and rebinding always cover matching pairs.
            for (int i = 0; i < m_matrixHueControl.Length; i++)
            {
                if (BindingOperations.IsDataBound(this.m_matrixHueControl[i].TextBoxControl, TextBox.TextProperty))
                    BindingOperations.ClearBinding(this.m_matrixHueControl[i].TextBoxControl, TextBox.TextProperty);
                if (BindingOperations.IsDataBound(this.m_matrixHueControl[i], MsuAnalogItemControl.EnableProperty))
                    BindingOperations.ClearBinding(this.m_matrixHueControl[i], MsuAnalogItemControl.EnableProperty);
            }

            // The saturation slots get the same two clears per item as the hue slots: sixteen
            // items, thirty-two possible bindings.
            for (int i = 0; i < m_matrixSaturationControl.Length; i++)
            {
                if (BindingOperations.IsDataBound(this.m_matrixSaturationControl[i].TextBoxControl, TextBox.TextProperty))
                    BindingOperations.ClearBinding(this.m_matrixSaturationControl[i].TextBoxControl, TextBox.TextProperty);
                if (BindingOperations.IsDataBound(this.m_matrixSaturationControl[i], MsuAnalogItemControl.EnableProperty))
                    BindingOperations.ClearBinding(this.m_matrixSaturationControl[i], MsuAnalogItemControl.EnableProperty);
            }

            // The adaptive button is the last group cleared and the last group rebound.
            if (BindingOperations.IsDataBound(this.btnAdaptiveMatrix, MsuRadioItemControl.StateProperty))
                BindingOperations.ClearBinding(this.btnAdaptiveMatrix, MsuRadioItemControl.StateProperty);
            if (BindingOperations.IsDataBound(this.btnAdaptiveMatrix, MsuRadioItemControl.EnableProperty))
                BindingOperations.ClearBinding(this.btnAdaptiveMatrix, MsuRadioItemControl.EnableProperty);

            // 接続~オン.
            ThreadPool.QueueUserWorkItem(new WaitCallback(obj =>
            {
                // The thread-pool item goes back to the UI thread through fourteen separate
                // synchronous Dispatcher.Invoke calls, one per group. Bindings on these UI
                // elements have to be made on that thread, and between calls the dispatcher can
                // handle other queued work. SetCameraNo itself returns before any new binding
                // exists.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // The camera number is checked again inside each block, at the moment it runs,
                    // because m_cameraNo may have changed after SetCameraNo queued the work. With
                    // -1 the block does nothing.
                    if (m_cameraNo >= 0)
                    {
                        // The off button's State follows MatrixMatrixOn through
                        // CnaBoolValueToRadioStateConverter, one way only. A click never writes
                        // back through this binding; it goes out as a command in
                        // btnMatrixOff_RadioButtonClick.
                        Binding bndMatrixMatrixOn = new Binding("MatrixMatrixOn");
                        bndMatrixMatrixOn.Source = m_cna.CnaValueArray[m_cameraNo];
                        bndMatrixMatrixOn.Mode = BindingMode.OneWay;
                        bndMatrixMatrixOn.Converter = new CnaBoolValueToRadioStateConverter();
                        BindingOperations.SetBinding(this.btnMatrixOff, MsuRadioItemControl.StateProperty, bndMatrixMatrixOn);

                        // Enable is a MultiBinding whose children AddBindingCollection supplies:
                        // five shared camera-state properties, then MatrixMatrixOn itself.
                        // EnableMultiValueConverter therefore receives six values in that order,
                        // and the result is recomputed whenever any of them changes.
                        MultiBinding mb_MatrixMatrixOn = new MultiBinding();
                        Collection<BindingBase> bindings_MatrixMatrixOn = mb_MatrixMatrixOn.Bindings;
                        AddBindingCollection(bindings_MatrixMatrixOn, "MatrixMatrixOn");
                        mb_MatrixMatrixOn.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                        mb_MatrixMatrixOn.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.btnMatrixOff, MsuRadioItemControl.EnableProperty, mb_MatrixMatrixOn);
                    }
                }));
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // The preset-on button follows the same pattern: State comes from
                        // MatrixPresetMatrixOn through the radio converter, and Enable comes from
                        // the six-value MultiBinding that ends with that property.
                        Binding bndMatrixPresetMatrixOn = new Binding("MatrixPresetMatrixOn");
                        bndMatrixPresetMatrixOn.Source = m_cna.CnaValueArray[m_cameraNo];
                        bndMatrixPresetMatrixOn.Mode = BindingMode.OneWay;
                        bndMatrixPresetMatrixOn.Converter = new CnaBoolValueToRadioStateConverter();
                        BindingOperations.SetBinding(this.btnPresetMatrix, MsuRadioItemControl.StateProperty, bndMatrixPresetMatrixOn);

                        MultiBinding mb_MatrixPresetMatrixOn = new MultiBinding();
                        Collection<BindingBase> bindings_MatrixPresetMatrixOn = mb_MatrixPresetMatrixOn.Bindings;
                        AddBindingCollection(bindings_MatrixPresetMatrixOn, "MatrixPresetMatrixOn");
                        mb_MatrixPresetMatrixOn.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                        mb_MatrixPresetMatrixOn.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.btnPresetMatrix, MsuRadioItemControl.EnableProperty, mb_MatrixPresetMatrixOn);
                    }
                }));
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // The preset type is shown as text produced by ByteToPresetMatrixConverter
                        // from MatrixPresetMatrix. This is the only item that uses that converter.
                        Binding bndMatrixPresetMatrix = new Binding("MatrixPresetMatrix");
                        bndMatrixPresetMatrix.Source = m_cna.CnaValueArray[m_cameraNo];
                        bndMatrixPresetMatrix.Mode = BindingMode.OneWay;
                        bndMatrixPresetMatrix.Converter = new ByteToPresetMatrixConverter();
                        BindingOperations.SetBinding(this.PresetMatrixType.TextBoxControl, TextBox.TextProperty, bndMatrixPresetMatrix);

                        // Its enable MultiBinding ends with MatrixPresetMatrix, so a change to the
                        // preset value also re-runs the enable converter for this item.
                        MultiBinding mb_MatrixPresetMatrix = new MultiBinding();
                        Collection<BindingBase> bindings_MatrixPresetMatrix = mb_MatrixPresetMatrix.Bindings;
                        AddBindingCollection(bindings_MatrixPresetMatrix, "MatrixPresetMatrix");
                        mb_MatrixPresetMatrix.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                        mb_MatrixPresetMatrix.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.PresetMatrixType, MsuNormalItemControl.EnableProperty, mb_MatrixPresetMatrix);
                    }
                }));
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // The user-matrix button binds State and Enable to MatrixUserMatrixOn. It
                        // is a separate radio item from the six analog items bound in the next
                        // blocks.
                        Binding bndMatrixUserMatrixOn = new Binding("MatrixUserMatrixOn");
                        bndMatrixUserMatrixOn.Source = m_cna.CnaValueArray[m_cameraNo];
                        bndMatrixUserMatrixOn.Mode = BindingMode.OneWay;
                        bndMatrixUserMatrixOn.Converter = new CnaBoolValueToRadioStateConverter();
                        BindingOperations.SetBinding(this.btnUserMatrix, MsuRadioItemControl.StateProperty, bndMatrixUserMatrixOn);

                        MultiBinding mb_MatrixUserMatrixOn = new MultiBinding();
                        Collection<BindingBase> bindings_MatrixUserMatrixOn = mb_MatrixUserMatrixOn.Bindings;
                        AddBindingCollection(bindings_MatrixUserMatrixOn, "MatrixUserMatrixOn");
                        mb_MatrixUserMatrixOn.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                        mb_MatrixUserMatrixOn.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.btnUserMatrix, MsuRadioItemControl.EnableProperty, mb_MatrixUserMatrixOn);
                    }
                }));
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // The text of RG comes from MatrixRG through
                        // ShortToNormalPaintDataConverter. The same converter formats all six
                        // analog values and all thirty-two hue and saturation values.
                        Binding bndMatrixRG = new Binding("MatrixRG");
                        bndMatrixRG.Source = m_cna.CnaValueArray[m_cameraNo];
                        bndMatrixRG.Mode = BindingMode.OneWay;
                        bndMatrixRG.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(this.RG.TextBoxControl, TextBox.TextProperty, bndMatrixRG);

                        // The last child of this MultiBinding is MatrixRG, so RG's enable state is
                        // re-evaluated both on the five shared camera states and on its own value.
                        MultiBinding mb_MatrixRG = new MultiBinding();
                        Collection<BindingBase> bindings_MatrixRG = mb_MatrixRG.Bindings;
                        AddBindingCollection(bindings_MatrixRG, "MatrixRG");
                        mb_MatrixRG.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                        mb_MatrixRG.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.RG, MsuAnalogItemControl.EnableProperty, mb_MatrixRG);
                    }
                }));
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // GB binds to MatrixGB, following the same text-plus-enable pair used for
                        // RG.
                        Binding bndMatrixGB = new Binding("MatrixGB");
                        bndMatrixGB.Source = m_cna.CnaValueArray[m_cameraNo];
                        bndMatrixGB.Mode = BindingMode.OneWay;
                        bndMatrixGB.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(this.GB.TextBoxControl, TextBox.TextProperty, bndMatrixGB);

                        MultiBinding mb_MatrixGB = new MultiBinding();
                        Collection<BindingBase> bindings_MatrixGB = mb_MatrixGB.Bindings;
                        AddBindingCollection(bindings_MatrixGB, "MatrixGB");
                        mb_MatrixGB.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                        mb_MatrixGB.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.GB, MsuAnalogItemControl.EnableProperty, mb_MatrixGB);
                    }
                }));
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // BR binds to MatrixBR, the third of the six analog items in this binding
                        // order.
                        Binding bndMatrixBR = new Binding("MatrixBR");
                        bndMatrixBR.Source = m_cna.CnaValueArray[m_cameraNo];
                        bndMatrixBR.Mode = BindingMode.OneWay;
                        bndMatrixBR.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(this.BR.TextBoxControl, TextBox.TextProperty, bndMatrixBR);

                        MultiBinding mb_MatrixBR = new MultiBinding();
                        Collection<BindingBase> bindings_MatrixBR = mb_MatrixBR.Bindings;
                        AddBindingCollection(bindings_MatrixBR, "MatrixBR");
                        mb_MatrixBR.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                        mb_MatrixBR.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.BR, MsuAnalogItemControl.EnableProperty, mb_MatrixBR);
                    }
                }));
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // GR is bound before BG and RB. This order follows the Initialize disable
                        // list, not the XAML layout, where RB comes before GR.
                        Binding bndMatrixGR = new Binding("MatrixGR");
                        bndMatrixGR.Source = m_cna.CnaValueArray[m_cameraNo];
                        bndMatrixGR.Mode = BindingMode.OneWay;
                        bndMatrixGR.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(this.GR.TextBoxControl, TextBox.TextProperty, bndMatrixGR);

                        MultiBinding mb_MatrixGR = new MultiBinding();
                        Collection<BindingBase> bindings_MatrixGR = mb_MatrixGR.Bindings;
                        AddBindingCollection(bindings_MatrixGR, "MatrixGR");
                        mb_MatrixGR.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                        mb_MatrixGR.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.GR, MsuAnalogItemControl.EnableProperty, mb_MatrixGR);
                    }
                }));
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // BG binds to MatrixBG, fifth of the six.
                        Binding bndMatrixBG = new Binding("MatrixBG");
                        bndMatrixBG.Source = m_cna.CnaValueArray[m_cameraNo];
                        bndMatrixBG.Mode = BindingMode.OneWay;
                        bndMatrixBG.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(this.BG.TextBoxControl, TextBox.TextProperty, bndMatrixBG);

                        MultiBinding mb_MatrixBG = new MultiBinding();
                        Collection<BindingBase> bindings_MatrixBG = mb_MatrixBG.Bindings;
                        AddBindingCollection(bindings_MatrixBG, "MatrixBG");
                        mb_MatrixBG.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                        mb_MatrixBG.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.BG, MsuAnalogItemControl.EnableProperty, mb_MatrixBG);
                    }
                }));
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // RB is bound last of the six analog items, from MatrixRB.
                        Binding bndMatrixRB = new Binding("MatrixRB");
                        bndMatrixRB.Source = m_cna.CnaValueArray[m_cameraNo];
                        bndMatrixRB.Mode = BindingMode.OneWay;
                        bndMatrixRB.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(this.RB.TextBoxControl, TextBox.TextProperty, bndMatrixRB);

                        MultiBinding mb_MatrixRB = new MultiBinding();
                        Collection<BindingBase> bindings_MatrixRB = mb_MatrixRB.Bindings;
                        AddBindingCollection(bindings_MatrixRB, "MatrixRB");
                        mb_MatrixRB.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                        mb_MatrixRB.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.RB, MsuAnalogItemControl.EnableProperty, mb_MatrixRB);
                    }
                }));
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // The property is named MatrixMltMatrixOn, while the click handler sends
                        // SendMatrixMultiMatrixOnCom. CopyPanel pairs the same property with the
                        // same send call.
                        Binding bndMatrixMltMatrixOn = new Binding("MatrixMltMatrixOn");
                        bndMatrixMltMatrixOn.Source = m_cna.CnaValueArray[m_cameraNo];
                        bndMatrixMltMatrixOn.Mode = BindingMode.OneWay;
                        bndMatrixMltMatrixOn.Converter = new CnaBoolValueToRadioStateConverter();
                        BindingOperations.SetBinding(this.btnMultiMatrix, MsuRadioItemControl.StateProperty, bndMatrixMltMatrixOn);

                        MultiBinding mb_MatrixMltMatrixOn = new MultiBinding();
                        Collection<BindingBase> bindings_MatrixMltMatrixOn = mb_MatrixMltMatrixOn.Bindings;
                        AddBindingCollection(bindings_MatrixMltMatrixOn, "MatrixMltMatrixOn");
                        mb_MatrixMltMatrixOn.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                        mb_MatrixMltMatrixOn.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.btnMultiMatrix, MsuRadioItemControl.EnableProperty, mb_MatrixMltMatrixOn);
                    }
                }));
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // One Invoke covers all sixteen hue items. The loop re-checks the camera
                    // number for each item, so every slot is bound to the same entry of
                    // CnaValueArray.
                    for (int i = 0; i < m_matrixHueControl.Length; i++)
                    {
                        // Hue{xx}.
                        if (m_cameraNo >= 0)
                        {
                            // Slot i binds to m_matrixHuePropName[i]: slot 3, which holds Hue4,
                            // shows Matrix4Hue. The local names reuse one pattern for every slot
                            // and carry no other meaning.
                            Binding bndMatrixXxFrmPosX = new Binding(m_matrixHuePropName[i]);
                            bndMatrixXxFrmPosX.Source = m_cna.CnaValueArray[m_cameraNo];
                            bndMatrixXxFrmPosX.Mode = BindingMode.OneWay;
                            bndMatrixXxFrmPosX.Converter = new ShortToNormalPaintDataConverter();
                            BindingOperations.SetBinding(this.m_matrixHueControl[i].TextBoxControl, TextBox.TextProperty, bndMatrixXxFrmPosX);

                            MultiBinding mb_MatrixXxFrmPosX = new MultiBinding();
                            Collection<BindingBase> bindings_MatrixXxFrmPosX = mb_MatrixXxFrmPosX.Bindings;
                            // Passing the slot's property name makes the sixth child of this
                            // item's enable MultiBinding its own hue value.
                            AddBindingCollection(bindings_MatrixXxFrmPosX, m_matrixHuePropName[i]);
                            mb_MatrixXxFrmPosX.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                            mb_MatrixXxFrmPosX.Mode = BindingMode.OneWay;
                            BindingOperations.SetBinding(this.m_matrixHueControl[i], MsuAnalogItemControl.EnableProperty, mb_MatrixXxFrmPosX);
                        }
                    }
                }));
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // Saturation slots are bound the same way in a second Invoke, slot i to
                    // m_matrixSaturationPropName[i], so Saturation1 shows Matrix1Saturation.
                    for (int i = 0; i < m_matrixSaturationControl.Length; i++)
                    {
                        // Saturation{xx}.
                        if (m_cameraNo >= 0)
                        {
                            Binding bndMatrixXxFrmPosX = new Binding(m_matrixSaturationPropName[i]);
                            bndMatrixXxFrmPosX.Source = m_cna.CnaValueArray[m_cameraNo];
                            bndMatrixXxFrmPosX.Mode = BindingMode.OneWay;
                            bndMatrixXxFrmPosX.Converter = new ShortToNormalPaintDataConverter();
                            BindingOperations.SetBinding(this.m_matrixSaturationControl[i].TextBoxControl, TextBox.TextProperty, bndMatrixXxFrmPosX);

                            MultiBinding mb_MatrixXxFrmPosX = new MultiBinding();
                            Collection<BindingBase> bindings_MatrixXxFrmPosX = mb_MatrixXxFrmPosX.Bindings;
                            AddBindingCollection(bindings_MatrixXxFrmPosX, m_matrixSaturationPropName[i]);
                            mb_MatrixXxFrmPosX.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                            mb_MatrixXxFrmPosX.Mode = BindingMode.OneWay;
                            BindingOperations.SetBinding(this.m_matrixSaturationControl[i], MsuAnalogItemControl.EnableProperty, mb_MatrixXxFrmPosX);
                        }
                    }
                }));
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (m_cameraNo >= 0)
                    {
                        // The adaptive button is the last binding made; after this Invoke returns,
                        // the work item ends.
                        Binding bndMatrixAdaptiveMatrixOn = new Binding("MatrixAdaptiveMatrixOn");
                        bndMatrixAdaptiveMatrixOn.Source = m_cna.CnaValueArray[m_cameraNo];
                        bndMatrixAdaptiveMatrixOn.Mode = BindingMode.OneWay;
                        bndMatrixAdaptiveMatrixOn.Converter = new CnaBoolValueToRadioStateConverter();
                        BindingOperations.SetBinding(this.btnAdaptiveMatrix, MsuRadioItemControl.StateProperty, bndMatrixAdaptiveMatrixOn);

                        // As with every other item, the enable MultiBinding has six children,
                        // ending with MatrixAdaptiveMatrixOn.
                        MultiBinding mb_MatrixAdaptiveMatrixOn = new MultiBinding();
                        Collection<BindingBase> bindings_MatrixAdaptiveMatrixOn = mb_MatrixAdaptiveMatrixOn.Bindings;
                        AddBindingCollection(bindings_MatrixAdaptiveMatrixOn, "MatrixAdaptiveMatrixOn");
                        mb_MatrixAdaptiveMatrixOn.Converter = new Telririx.Common.MsuConverter.EnableMultiValueConverter();
                        mb_MatrixAdaptiveMatrixOn.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.btnAdaptiveMatrix, MsuRadioItemControl.EnableProperty, mb_MatrixAdaptiveMatrixOn);
                    }
                }));
            }));
        }

        /// <summary>
        /// Fills the child list of an enable MultiBinding, all children bound one way to the
        /// current camera's CnaValueArray entry. Each child is added only when m_cameraNo is
        /// non-negative, and the target only when propertyName is not null or empty. For "MatrixRG"
        /// the list becomes Connect, CameraPower, ReservePanelActive, Parallel,
        /// ReserveIrisMbActive, MatrixRG; with an empty name it stops after the five shared states.
        /// </summary>
        private void AddBindingCollection(Collection<BindingBase> bindings, string propertyName)
        {
            {//  接続か?
                // Connect is the first value the converter receives, read from the same entry as
                // the item's own property.
                if (m_cameraNo >= 0)
                {
                    Binding bindConnect = new Binding("Connect");
                    bindConnect.Source = m_cna.CnaValueArray[m_cameraNo];
                    bindConnect.Mode = BindingMode.OneWay;
                    bindings.Add(bindConnect);
                }
            }

            {//  PowerOn状態か?
                // CameraPower comes second. Like Connect, it is shared by the enable binding of
                // every item on this panel.
                if (m_cameraNo >= 0)
                {
                    Binding bindCameraPower = new Binding("CameraPower");
                    bindCameraPower.Source = m_cna.CnaValueArray[m_cameraNo];
                    bindCameraPower.Mode = BindingMode.OneWay;
                    bindings.Add(bindCameraPower);
                }
            }

            {// リザーブパネル在席情報( オーバビュー/マトリックス画面の有効性が変わる )
                // ReservePanelActive comes third in the converter's value array.
                if (m_cameraNo >= 0)
                {
                    Binding bindReservePanelActive = new Binding("ReservePanelActive");
                    bindReservePanelActive.Source = m_cna.CnaValueArray[m_cameraNo];
                    bindReservePanelActive.Mode = BindingMode.OneWay;
                    bindings.Add(bindReservePanelActive);
                }
            }

            {// Parallel. 変更されたかも. マトリックス値を読み直す必要がある.
                // Parallel comes fourth; any change to it re-evaluates the enable state of every
                // item.
                if (m_cameraNo >= 0)
                {
                    Binding bindParallel = new Binding("Parallel");
                    bindParallel.Source = m_cna.CnaValueArray[m_cameraNo];
                    bindParallel.Mode = BindingMode.OneWay;
                    bindings.Add(bindParallel);
                }
            }
            { // リザーブアイリスMB変更？
                // ReserveIrisMbActive comes fifth, the last of the shared states.
                if (m_cameraNo >= 0)
                {
                    Binding bindReserveIrisMbActive = new Binding("ReserveIrisMbActive");
                    bindReserveIrisMbActive.Source = m_cna.CnaValueArray[m_cameraNo];
                    bindReserveIrisMbActive.Mode = BindingMode.OneWay;
                    bindings.Add(bindReserveIrisMbActive);
                }
            }
            {// 対象プロパティ.
                // The item's own property is added last, at position five counted from zero, so a
                // change in that value also re-runs the enable converter.
                if (!string.IsNullOrEmpty(propertyName))
                {
                    if (m_cameraNo >= 0)
                    {
                        Binding bind = new Binding(propertyName);
                        bind.Source = m_cna.CnaValueArray[m_cameraNo];
                        bind.Mode = BindingMode.OneWay;
                        bindings.Add(bind);
                    }
                }
            }
        }

        #endregion

        #region ボタン系の処理

        /// <summary>
        /// Forwards the click as an absolute on/off with CM_ABS. Like every handler on this
        /// panel, it addresses m_cna.AllOn, not the camera in m_cameraNo. The button's shown state
        /// comes only from the MatrixMatrixOn binding, not from this handler.
        /// </summary>
        private void btnMatrixOff_RadioButtonClick(bool on_off)
        {
            m_cna.SendMatrixMatrixOnCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                on_off);
        }

        /// <summary>
        /// Preset-on click, sent in the same absolute on/off form as the other radio buttons.
        /// </summary>
        private void btnPresetMatrix_RadioButtonClick(bool on_off)
        {
            m_cna.SendMatrixPresetMatrixOnCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                on_off);
        }

        /// <summary>
        /// A relative step is turned into one of two fixed absolute values with CM_ABS. Any
        /// positive value sends 128, and zero or a negative value sends 64. So +3 and +1 both send
        /// 128 and -2 sends 64; the step size itself is never forwarded.
        /// </summary>
        private void PresetMatrixType_ChangeRel(short value)
        {
            if (value > 0)
            {
                m_cna.SendMatrixPresetMatrixCom(
                   m_cna.AllOn,
                   CommandModifier.CM_ABS,
                   (byte)CommandBitMask.INC_COM_DATA, null);
            }
            else
            {
                m_cna.SendMatrixPresetMatrixCom(
                   m_cna.AllOn,
                   CommandModifier.CM_ABS,
                   (byte)CommandBitMask.DEC_COM_DATA, null);
            }
        }

        /// <summary>
        /// User-matrix on/off click; on_off is passed through as given by the item.
        /// </summary>
        private void btnUserMatrix_RadioButtonClick(bool on_off)
        {
            m_cna.SendMatrixUserMatrixOnCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                on_off);
        }

        /// <summary>
        /// CM_REL makes value a step, passed through with its sign, so a step of -5 from
        /// the item is sent as -5. This control applies no clamping or range check.
        /// </summary>
        private void RG_ChangeRel(short value)
        {
            m_cna.SendMatrixRGCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                value, null);
        }

        /// <summary>
        /// CM_ABS makes value the new setting outright. CopyPanel uses the same modifier when it
        /// replays MatrixRG to other cameras.
        /// </summary>
        private void RG_ChangeAbs(short value)
        {
            m_cna.SendMatrixRGCom(
               m_cna.AllOn,
               CommandModifier.CM_ABS,
               value, null);
        }

        /// <summary>
        /// A clear always carries 0 as the value. _UserMatrixClearPanel sends this clear first, at
        /// about 0 ms.
        /// </summary>
        private void RG_Clear()
        {
            m_cna.SendMatrixRGCom(
               m_cna.AllOn,
               CommandModifier.CM_CLEAR,
               0, null);
        }

        /// <summary>
        /// Same step rule as RG_ChangeRel, routed through SendMatrixGBCom. The text box is not
        /// touched here; it changes only when the MatrixGB binding updates.
        /// </summary>
        private void GB_ChangeRel(short value)
        {
            m_cna.SendMatrixGBCom(
               m_cna.AllOn,
               CommandModifier.CM_REL,
               value, null);
        }

        /// <summary>
        /// Absolute set. The value arrives as a short, so it is already limited to -32768 to 32767
        /// before the command is built.
        /// </summary>
        private void GB_ChangeAbs(short value)
        {
            m_cna.SendMatrixGBCom(
               m_cna.AllOn,
               CommandModifier.CM_ABS,
               value, null);
        }

        /// <summary>
        /// Second clear in _UserMatrixClearPanel, sent about 18 ms after RG's clear.
        /// </summary>
        private void GB_Clear()
        {
            m_cna.SendMatrixGBCom(
               m_cna.AllOn,
               CommandModifier.CM_CLEAR,
               0, null);
        }

        /// <summary>
        /// Relative step to SendMatrixBRCom with the item's value unchanged and the target still
        /// m_cna.AllOn.
        /// </summary>
        private void BR_ChangeRel(short value)
        {
            m_cna.SendMatrixBRCom(
               m_cna.AllOn,
               CommandModifier.CM_REL,
               value, null);
        }

        /// <summary>
        /// Absolute value, the same form CopyPanel sends for MatrixBR as its seventh setting.
        /// </summary>
        private void BR_ChangeAbs(short value)
        {
            m_cna.SendMatrixBRCom(
               m_cna.AllOn,
               CommandModifier.CM_ABS,
               value, null);
        }

        /// <summary>
        /// Third clear in _UserMatrixClearPanel, about 36 ms after the first.
        /// </summary>
        private void BR_Clear()
        {
            m_cna.SendMatrixBRCom(
               m_cna.AllOn,
               CommandModifier.CM_CLEAR,
               0, null);
        }

        /// <summary>
        /// Relative step for RB, which is bound from MatrixRB as the last of the six analog items
        /// in SetCameraNo.
        /// </summary>
        private void RB_ChangeRel(short value)
        {
            m_cna.SendMatrixRBCom(
               m_cna.AllOn,
               CommandModifier.CM_REL,
               value, null);
        }

        /// <summary>
        /// Absolute set. In CopyPanel, MatrixRB is the tenth setting and comes after BG, not fourth
        /// as in the clear order.
        /// </summary>
        private void RB_ChangeAbs(short value)
        {
            m_cna.SendMatrixRBCom(
               m_cna.AllOn,
               CommandModifier.CM_ABS,
               value, null);
        }

        /// <summary>
        /// Fourth clear, about 54 ms after RG's, matching RB's place in the XAML layout.
        /// </summary>
        private void RB_Clear()
        {
            m_cna.SendMatrixRBCom(
               m_cna.AllOn,
               CommandModifier.CM_CLEAR,
               0, null);
        }

        /// <summary>
        /// Relative step through SendMatrixGRCom. Nothing on this control records the step; the
        /// shown value waits for MatrixGR to change.
        /// </summary>
        private void GR_ChangeRel(short value)
        {
            m_cna.SendMatrixGRCom(
               m_cna.AllOn,
               CommandModifier.CM_REL,
               value, null);
        }

        /// <summary>
        /// Absolute set for GR, which CopyPanel packs as its eighth setting.
        /// </summary>
        private void GR_ChangeAbs(short value)
        {
            m_cna.SendMatrixGRCom(
               m_cna.AllOn,
               CommandModifier.CM_ABS,
               value, null);
        }

        /// <summary>
        /// Fifth clear in _UserMatrixClearPanel, about 72 ms after the first.
        /// </summary>
        private void GR_Clear()
        {
            m_cna.SendMatrixGRCom(
               m_cna.AllOn,
               CommandModifier.CM_CLEAR,
               0, null);
        }

        /// <summary>
        /// Relative step through SendMatrixBGCom, with the same INCREASE modifier as the other five
        /// analog items.
        /// </summary>
        private void BG_ChangeRel(short value)
        {
            m_cna.SendMatrixBGCom(
               m_cna.AllOn,
               CommandModifier.CM_REL,
               value, null);
        }

        /// <summary>
        /// Absolute set for BG, packed by CopyPanel as its ninth setting, just before RB.
        /// </summary>
        private void BG_ChangeAbs(short value)
        {
            m_cna.SendMatrixBGCom(
               m_cna.AllOn,
               CommandModifier.CM_ABS,
               value, null);
        }

        /// <summary>
        /// Last of the six user-matrix clears, about 90 ms after the first; _UserMatrixClearPanel
        /// then sleeps once more before it returns.
        /// </summary>
        private void BG_Clear()
        {
            m_cna.SendMatrixBGCom(
               m_cna.AllOn,
               CommandModifier.CM_CLEAR,
               0, null);
        }

        /// <summary>
        /// Multi-matrix on/off click. The state it changes is shown through the MatrixMltMatrixOn
        /// binding.
        /// </summary>
        private void btnMultiMatrix_RadioButtonClick(bool on_off)
        {
            m_cna.SendMatrixMultiMatrixOnCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                on_off);
        }

        /// <summary>
        /// Hue items pass a zero-based index before the value. Hue1 is index 0, so a step of +2 on
        /// Hue1 is sent as (CM_REL, 0, 2).
        /// </summary>
        private void Hue1_ChangeRel(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                0,
                value, null);
        }

        /// <summary>
        /// Absolute value for index 0. CopyPanel sends Matrix1Hue with the same index and modifier
        /// as its twelfth setting.
        /// </summary>
        private void Hue1_ChangeAbs(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                0,
                value, null);
        }

        /// <summary>
        /// Clear for index 0 with value 0. This is the first command in _MultiMatrixClearPanel,
        /// sent before any pause.
        /// </summary>
        private void Hue1_Clear()
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                0,
                0, null);
        }

        /// <summary>
        /// Relative step for index 1. A wrong index here would change the neighbouring slot, which
        /// belongs to Hue3 at index 2.
        /// </summary>
        private void Hue2_ChangeRel(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                1,
                value, null);
        }

        /// <summary>
        /// Absolute value for index 1. CopyPanel fills that index from Matrix2Hue as its fourteenth
        /// setting.
        /// </summary>
        private void Hue2_ChangeAbs(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                1,
                value, null);
        }

        /// <summary>
        /// Clear for index 1, sent roughly 18 ms after Hue1's clear in _MultiMatrixClearPanel.
        /// </summary>
        private void Hue2_Clear()
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                1,
                0, null);
        }


        /// <summary>
        /// Relative step for index 2, always one less than the number in the item name.
        /// </summary>
        private void Hue3_ChangeRel(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                2,
                value, null);
        }

        /// <summary>
        /// Absolute set for index 2; Matrix3Hue is CopyPanel's sixteenth setting.
        /// </summary>
        private void Hue3_ChangeAbs(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                2,
                value, null);
        }

        /// <summary>
        /// Clear for index 2, roughly 36 ms into _MultiMatrixClearPanel.
        /// </summary>
        private void Hue3_Clear()
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                2,
                0, null);
        }


        /// <summary>
        /// Relative step for index 3, the slot that m_matrixHueControl[3] shows through Matrix4Hue.
        /// </summary>
        private void Hue4_ChangeRel(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                3,
                value, null);
        }

        /// <summary>
        /// Absolute set for index 3, matching CopyPanel's eighteenth setting.
        /// </summary>
        private void Hue4_ChangeAbs(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                3,
                value, null);
        }

        /// <summary>
        /// Clear for index 3, roughly 54 ms into the multi-matrix clear.
        /// </summary>
        private void Hue4_Clear()
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                3,
                0, null);
        }


        /// <summary>
        /// Relative step for index 4; the value is forwarded without any scaling.
        /// </summary>
        private void Hue5_ChangeRel(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                4,
                value, null);
        }

        /// <summary>
        /// Absolute set for index 4; Matrix5Hue is CopyPanel's twentieth setting.
        /// </summary>
        private void Hue5_ChangeAbs(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                4,
                value, null);
        }

        /// <summary>
        /// Clear for index 4, roughly 72 ms into the multi-matrix clear.
        /// </summary>
        private void Hue5_Clear()
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                4,
                0, null);
        }


        /// <summary>
        /// Relative step for index 5, the sixth hue slot.
        /// </summary>
        private void Hue6_ChangeRel(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                5,
                value, null);
        }

        /// <summary>
        /// Absolute set for index 5, CopyPanel's twenty-second setting.
        /// </summary>
        private void Hue6_ChangeAbs(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                5,
                value, null);
        }

        /// <summary>
        /// Clear for index 5, roughly 90 ms into the multi-matrix clear.
        /// </summary>
        private void Hue6_Clear()
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                5,
                0, null);
        }


        /// <summary>
        /// Relative step for index 6, bound on the display side to Matrix7Hue.
        /// </summary>
        private void Hue7_ChangeRel(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                6,
                value, null);
        }

        /// <summary>
        /// Absolute set for index 6, CopyPanel's twenty-fourth setting.
        /// </summary>
        private void Hue7_ChangeAbs(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                6,
                value, null);
        }

        /// <summary>
        /// Clear for index 6, roughly 108 ms into the multi-matrix clear.
        /// </summary>
        private void Hue7_Clear()
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                6,
                0, null);
        }


        /// <summary>
        /// Relative step for index 7, the last slot in the first half of the hue range.
        /// </summary>
        private void Hue8_ChangeRel(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                7,
                value, null);
        }

        /// <summary>
        /// Absolute set for index 7, CopyPanel's twenty-sixth setting.
        /// </summary>
        private void Hue8_ChangeAbs(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                7,
                value, null);
        }

        /// <summary>
        /// Clear for index 7, roughly 126 ms into the multi-matrix clear.
        /// </summary>
        private void Hue8_Clear()
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                7,
                0, null);
        }


        /// <summary>
        /// Relative step for index 8, the first slot of the second half, shown through Matrix9Hue.
        /// </summary>
        private void Hue9_ChangeRel(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                8,
                value, null);
        }

        /// <summary>
        /// Absolute set for index 8, CopyPanel's twenty-eighth setting.
        /// </summary>
        private void Hue9_ChangeAbs(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                8,
                value, null);
        }

        /// <summary>
        /// Clear for index 8, roughly 144 ms into the multi-matrix clear.
        /// </summary>
        private void Hue9_Clear()
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                8,
                0, null);
        }


        /// <summary>
        /// Relative step for index 9; the handler number 10 and the index 9 differ by one, as in
        /// every Hue handler.
        /// </summary>
        private void Hue10_ChangeRel(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                9,
                value, null);
        }

        /// <summary>
        /// Absolute set for index 9, CopyPanel's thirtieth setting.
        /// </summary>
        private void Hue10_ChangeAbs(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                9,
                value, null);
        }

        /// <summary>
        /// Clear for index 9, roughly 162 ms into the multi-matrix clear.
        /// </summary>
        private void Hue10_Clear()
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                9,
                0, null);
        }


        /// <summary>
        /// Relative step for index 10, displayed through Matrix11Hue.
        /// </summary>
        private void Hue11_ChangeRel(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                10,
                value, null);
        }

        /// <summary>
        /// Absolute set for index 10, CopyPanel's thirty-second setting.
        /// </summary>
        private void Hue11_ChangeAbs(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                10,
                value, null);
        }

        /// <summary>
        /// Clear for index 10, roughly 180 ms into the multi-matrix clear.
        /// </summary>
        private void Hue11_Clear()
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                10,
                0, null);
        }


        /// <summary>
        /// Relative step for index 11.
        /// </summary>
        private void Hue12_ChangeRel(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                11,
                value, null);
        }

        /// <summary>
        /// Absolute set for index 11, CopyPanel's thirty-fourth setting.
        /// </summary>
        private void Hue12_ChangeAbs(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                11,
                value, null);
        }

        /// <summary>
        /// Clear for index 11, roughly 198 ms into the multi-matrix clear.
        /// </summary>
        private void Hue12_Clear()
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                11,
                0, null);
        }


        /// <summary>
        /// Relative step for index 12, displayed through Matrix13Hue.
        /// </summary>
        private void Hue13_ChangeRel(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                12,
                value, null);
        }

        /// <summary>
        /// Absolute set for index 12, CopyPanel's thirty-sixth setting.
        /// </summary>
        private void Hue13_ChangeAbs(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                12,
                value, null);
        }

        /// <summary>
        /// Clear for index 12, roughly 216 ms into the multi-matrix clear.
        /// </summary>
        private void Hue13_Clear()
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                12,
                0, null);
        }


        /// <summary>
        /// Relative step for index 13.
        /// </summary>
        private void Hue14_ChangeRel(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                13,
                value, null);
        }

        /// <summary>
        /// Absolute set for index 13, CopyPanel's thirty-eighth setting.
        /// </summary>
        private void Hue14_ChangeAbs(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                13,
                value, null);
        }

        /// <summary>
        /// Clear for index 13, roughly 234 ms into the multi-matrix clear.
        /// </summary>
        private void Hue14_Clear()
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                13,
                0, null);
        }


        /// <summary>
        /// Relative step for index 14, displayed through Matrix15Hue.
        /// </summary>
        private void Hue15_ChangeRel(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                14,
                value, null);
        }

        /// <summary>
        /// Absolute set for index 14, CopyPanel's fortieth setting.
        /// </summary>
        private void Hue15_ChangeAbs(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                14,
                value, null);
        }

        /// <summary>
        /// Clear for index 14, roughly 252 ms into the multi-matrix clear.
        /// </summary>
        private void Hue15_Clear()
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                14,
                0, null);
        }


        /// <summary>
        /// Relative step for index 15, the highest index; the item arrays hold exactly sixteen
        /// slots, 0 to 15.
        /// </summary>
        private void Hue16_ChangeRel(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                15,
                value, null);
        }

        /// <summary>
        /// Absolute set for index 15, CopyPanel's forty-second setting.
        /// </summary>
        private void Hue16_ChangeAbs(short value)
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                15,
                value, null);
        }

        /// <summary>
        /// Clear for index 15, roughly 270 ms in. It is the last hue clear; the saturation clears
        /// follow.
        /// </summary>
        private void Hue16_Clear()
        {
            m_cna.SendMatrixHueCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                15,
                0, null);
        }

        /// <summary>
        /// Saturation uses the same zero-based index scheme through SendMatrixSaturationCom.
        /// Saturation1 is index 0, so a step of -3 is sent as (CM_REL, 0, -3).
        /// </summary>
        private void Saturation1_ChangeRel(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                0,
                value, null);
        }

        /// <summary>
        /// Absolute set for saturation index 0. CopyPanel sends Matrix1Saturation right after
        /// Matrix1Hue, as its thirteenth setting.
        /// </summary>
        private void Saturation1_ChangeAbs(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                0,
                value, null);
        }

        /// <summary>
        /// Clear for saturation index 0. It is the first saturation clear, roughly 288 ms into
        /// _MultiMatrixClearPanel, after all sixteen hue clears.
        /// </summary>
        private void Saturation1_Clear()
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                0,
                0, null);
        }


        /// <summary>
        /// Relative step for saturation index 1.
        /// </summary>
        private void Saturation2_ChangeRel(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                1,
                value, null);
        }

        /// <summary>
        /// Absolute set for saturation index 1, CopyPanel's fifteenth setting.
        /// </summary>
        private void Saturation2_ChangeAbs(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                1,
                value, null);
        }

        /// <summary>
        /// Clear for saturation index 1, roughly 306 ms into the multi-matrix clear.
        /// </summary>
        private void Saturation2_Clear()
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                1,
                0, null);
        }


        /// <summary>
        /// Relative step for saturation index 2, displayed through Matrix3Saturation.
        /// </summary>
        private void Saturation3_ChangeRel(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                2,
                value, null);
        }

        /// <summary>
        /// Absolute set for saturation index 2, CopyPanel's seventeenth setting.
        /// </summary>
        private void Saturation3_ChangeAbs(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                2,
                value, null);
        }

        /// <summary>
        /// Clear for saturation index 2, roughly 324 ms in.
        /// </summary>
        private void Saturation3_Clear()
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                2,
                0, null);
        }


        /// <summary>
        /// Relative step for saturation index 3.
        /// </summary>
        private void Saturation4_ChangeRel(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                3,
                value, null);
        }

        /// <summary>
        /// Absolute set for saturation index 3, CopyPanel's nineteenth setting.
        /// </summary>
        private void Saturation4_ChangeAbs(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                3,
                value, null);
        }

        /// <summary>
        /// Clear for saturation index 3, roughly 342 ms in.
        /// </summary>
        private void Saturation4_Clear()
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                3,
                0, null);
        }


        /// <summary>
        /// Relative step for saturation index 4, displayed through Matrix5Saturation.
        /// </summary>
        private void Saturation5_ChangeRel(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                4,
                value, null);
        }

        /// <summary>
        /// Absolute set for saturation index 4, CopyPanel's twenty-first setting.
        /// </summary>
        private void Saturation5_ChangeAbs(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                4,
                value, null);
        }

        /// <summary>
        /// Clear for saturation index 4, roughly 360 ms in.
        /// </summary>
        private void Saturation5_Clear()
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                4,
                0, null);
        }


        /// <summary>
        /// Relative step for saturation index 5.
        /// </summary>
        private void Saturation6_ChangeRel(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                5,
                value, null);
        }

        /// <summary>
        /// Absolute set for saturation index 5, CopyPanel's twenty-third setting.
        /// </summary>
        private void Saturation6_ChangeAbs(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                5,
                value, null);
        }

        /// <summary>
        /// Clear for saturation index 5, roughly 378 ms in.
        /// </summary>
        private void Saturation6_Clear()
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                5,
                0, null);
        }


        /// <summary>
        /// Relative step for saturation index 6, displayed through Matrix7Saturation.
        /// </summary>
        private void Saturation7_ChangeRel(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                6,
                value, null);
        }

        /// <summary>
        /// Absolute set for saturation index 6, CopyPanel's twenty-fifth setting.
        /// </summary>
        private void Saturation7_ChangeAbs(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                6,
                value, null);
        }

        /// <summary>
        /// Clear for saturation index 6, roughly 396 ms in.
        /// </summary>
        private void Saturation7_Clear()
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                6,
                0, null);
        }


        /// <summary>
        /// Relative step for saturation index 7.
        /// </summary>
        private void Saturation8_ChangeRel(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                7,
                value, null);
        }

        /// <summary>
        /// Absolute set for saturation index 7, CopyPanel's twenty-seventh setting.
        /// </summary>
        private void Saturation8_ChangeAbs(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                7,
                value, null);
        }

        /// <summary>
        /// Clear for saturation index 7, roughly 414 ms in.
        /// </summary>
        private void Saturation8_Clear()
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                7,
                0, null);
        }


        /// <summary>
        /// Relative step for saturation index 8, displayed through Matrix9Saturation.
        /// </summary>
        private void Saturation9_ChangeRel(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                8,
                value, null);
        }

        /// <summary>
        /// Absolute set for saturation index 8, CopyPanel's twenty-ninth setting.
        /// </summary>
        private void Saturation9_ChangeAbs(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                8,
                value, null);
        }

        /// <summary>
        /// Clear for saturation index 8, roughly 432 ms in.
        /// </summary>
        private void Saturation9_Clear()
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                8,
                0, null);
        }


        /// <summary>
        /// Relative step for saturation index 9.
        /// </summary>
        private void Saturation10_ChangeRel(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                9,
                value, null);
        }

        /// <summary>
        /// Absolute set for saturation index 9, CopyPanel's thirty-first setting.
        /// </summary>
        private void Saturation10_ChangeAbs(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                9,
                value, null);
        }

        /// <summary>
        /// Clear for saturation index 9, roughly 450 ms in.
        /// </summary>
        private void Saturation10_Clear()
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                9,
                0, null);
        }


        /// <summary>
        /// Relative step for saturation index 10, displayed through Matrix11Saturation.
        /// </summary>
        private void Saturation11_ChangeRel(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                10,
                value, null);
        }

        /// <summary>
        /// Absolute set for saturation index 10, CopyPanel's thirty-third setting.
        /// </summary>
        private void Saturation11_ChangeAbs(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                10,
                value, null);
        }

        /// <summary>
        /// Clear for saturation index 10, roughly 468 ms in.
        /// </summary>
        private void Saturation11_Clear()
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                10,
                0, null);
        }


        /// <summary>
        /// Relative step for saturation index 11.
        /// </summary>
        private void Saturation12_ChangeRel(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                11,
                value, null);
        }

        /// <summary>
        /// Absolute set for saturation index 11, CopyPanel's thirty-fifth setting.
        /// </summary>
        private void Saturation12_ChangeAbs(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                11,
                value, null);
        }

        /// <summary>
        /// Clear for saturation index 11, roughly 486 ms in.
        /// </summary>
        private void Saturation12_Clear()
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                11,
                0, null);
        }


        /// <summary>
        /// Relative step for saturation index 12, displayed through Matrix13Saturation.
        /// </summary>
        private void Saturation13_ChangeRel(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                12,
                value, null);
        }

        /// <summary>
        /// Absolute set for saturation index 12, CopyPanel's thirty-seventh setting.
        /// </summary>
        private void Saturation13_ChangeAbs(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                12,
                value, null);
        }

        /// <summary>
        /// Clear for saturation index 12, roughly 504 ms in.
        /// </summary>
        private void Saturation13_Clear()
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                12,
                0, null);
        }


        /// <summary>
        /// Relative step for saturation index 13.
        /// </summary>
        private void Saturation14_ChangeRel(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                13,
                value, null);
        }

        /// <summary>
        /// Absolute set for saturation index 13, CopyPanel's thirty-ninth setting.
        /// </summary>
        private void Saturation14_ChangeAbs(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                13,
                value, null);
        }

        /// <summary>
        /// Clear for saturation index 13, roughly 522 ms in.
        /// </summary>
        private void Saturation14_Clear()
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                13,
                0, null);
        }


        /// <summary>
        /// Relative step for saturation index 14, displayed through Matrix15Saturation.
        /// </summary>
        private void Saturation15_ChangeRel(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                14,
                value, null);
        }

        /// <summary>
        /// Absolute set for saturation index 14, CopyPanel's forty-first setting.
        /// </summary>
        private void Saturation15_ChangeAbs(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                14,
                value, null);
        }

        /// <summary>
        /// Clear for saturation index 14, roughly 540 ms in.
        /// </summary>
        private void Saturation15_Clear()
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                14,
                0, null);
        }


        /// <summary>
        /// Relative step for saturation index 15, the last slot.
        /// </summary>
        private void Saturation16_ChangeRel(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_REL,
                15,
                value, null);
        }

        /// <summary>
        /// Absolute set for saturation index 15, CopyPanel's forty-third setting, packed just
        /// before the adaptive flag.
        /// </summary>
        private void Saturation16_ChangeAbs(short value)
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                15,
                value, null);
        }

        /// <summary>
        /// Clear for saturation index 15. It is the final command of _MultiMatrixClearPanel,
        /// roughly 558 ms in, with no pause after it.
        /// </summary>
        private void Saturation16_Clear()
        {
            m_cna.SendMatrixSaturationCom(
                m_cna.AllOn,
                CommandModifier.CM_CLEAR,
                15,
                0, null);
        }

        /// <summary>
        /// Adaptive on/off click, sent in the same absolute form as the other four radio buttons.
        /// </summary>
        private void btnAdaptiveMatrix_RadioButtonClick(bool on_off)
        {
            m_cna.SendMatrixAdaptiveMatrixOnCom(
                m_cna.AllOn,
                CommandModifier.CM_ABS,
                on_off);
        }

        /// <summary>
        /// Sends clears for the six analog items one at a time, in the XAML order RG, GB, BR, RB,
        /// GR, BG, with an 18 ms sleep after each. The calling thread is held for about 6 × 18 =
        /// 108 ms. No confirmation is asked here; UserMatrixClearPanel and ClearPanel ask first.
        /// </summary>
        private void _UserMatrixClearPanel()
        {
            RG_Clear();
            // Each pause follows a send, so successive clear commands go out at least 18 ms apart.
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            GB_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            BR_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            RB_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            GR_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            BG_Clear();
            // This routine also sleeps after its last clear. When ClearPanel runs the two clear
            // routines back to back, Hue1's clear therefore still comes at least 18 ms after BG's.
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);
        }

        /// <summary>
        /// Clears all sixteen hue slots first, then all sixteen saturation slots: 32 commands with
        /// 31 pauses of 18 ms, about 558 ms of sleeping on the calling thread. The order differs
        /// from CopyPanel, which alternates hue and saturation per slot.
        /// </summary>
        private void _MultiMatrixClearPanel()
        {
            Hue1_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            Hue2_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            Hue3_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            Hue4_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            Hue5_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            Hue6_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            Hue7_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            Hue8_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            Hue9_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            Hue10_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            Hue11_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            Hue12_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            Hue13_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            Hue14_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            Hue15_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            Hue16_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            // The saturation clears begin after the sixteenth pause, about 16 × 18 = 288 ms after
            // the first hue clear.
            Saturation1_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            Saturation2_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            Saturation3_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            Saturation4_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            Saturation5_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            Saturation6_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            Saturation7_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            Saturation8_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            Saturation9_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            Saturation10_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            Saturation11_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            Saturation12_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            Saturation13_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            Saturation14_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            Saturation15_Clear();
            Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

            // No sleep follows the final clear; the routine returns right after sending it.
            Saturation16_Clear();
        }

        /// <summary>
        /// Asks for OK or Cancel, using AllClearCaption as the title and
        /// AnalogClearPanelInquireMessage as the text, both looked up in the application resources.
        /// Any result other than OK sends nothing.
        /// </summary>
        private void UserMatrixClearPanel()
        {
            // FindResource throws when a key is missing, so both keys must exist among the
            // application resources before this runs.
            var caption = (string)App.Current.FindResource("AllClearCaption");
            MessageBoxResult result = MessageBoxBlackWindow.Show(
                  (string)App.Current.FindResource("AnalogClearPanelInquireMessage")
                , caption
                , MessageBoxButton.OKCancel
                );
            if (result == MessageBoxResult.OK)
            {
                _UserMatrixClearPanel();
            }
        }
        /// <summary>
        /// Same confirmation flow as UserMatrixClearPanel, but with the
        /// MatrixAllClearInquireMessage text, and on OK it runs only the 32 hue and saturation
        /// clears.
        /// </summary>
        private void MultiMatrixClearPanel()
        {
            var caption = (string)App.Current.FindResource("AllClearCaption");
            MessageBoxResult result = MessageBoxBlackWindow.Show(
                  (string)App.Current.FindResource("MatrixAllClearInquireMessage")
                , caption
                , MessageBoxButton.OKCancel
                );
            if (result == MessageBoxResult.OK)
            {
                _MultiMatrixClearPanel();
            }
        }

        /// <summary>
        /// One confirmation for both groups, showing the same AnalogClearPanelInquireMessage text
        /// as UserMatrixClearPanel. On OK, the six analog clears run first and then the 32 hue and
        /// saturation clears, about 108 + 558 = 666 ms of sleeping on the calling thread.
        /// </summary>
        private void ClearPanel()
        {
            var caption = (string)App.Current.FindResource("AllClearCaption");
            MessageBoxResult result = MessageBoxBlackWindow.Show(
                  (string)App.Current.FindResource("AnalogClearPanelInquireMessage")
                , caption
                , MessageBoxButton.OKCancel
                );
            if (result == MessageBoxResult.OK)
            {
                _UserMatrixClearPanel();
                _MultiMatrixClearPanel();
            }
        }

        /// <summary>
        /// Copies every valid matrix setting of the bound camera to cameras chosen in
        /// OverviewCopyToWindow. After the dialog returns true with at least one camera, a
        /// thread-pool item packs the settings into linked 61-byte buffers, using the source camera
        /// as the address. It then resends every buffer to each target with byte 3 set to that
        /// target's number.
        /// </summary>
        private void CopyPanel()
        {
            // Used only to make the main window the dialog's owner.
            var app = (((App)App.Current));

            // Without a bound camera there is no source entry in CnaValueArray, so the dialog is
            // not shown.
            if (m_cameraNo < 0)
                return;

            // The dialog receives the source camera number and the shared Cnalib.
            var dialog = new OverviewCopyToWindow(m_cameraNo, m_cna);
            dialog.Owner = app.MainWindow;
            dialog.ShowInTaskbar = false;
            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // ShowDialog blocks until the window closes and returns a nullable bool. Only an
            // explicit true continues, so both false and null end the copy.
            var result = dialog.ShowDialog();
            if (result != true)
                return;

            // A null or empty selection ends the copy before any work is queued.
            var cams = dialog.OverviewCopyToCheckOn;
            if (cams == null || cams.Count() <= 0)
                return;

            // Packing and sending run on a thread-pool thread, so the 50 ms pauses below do not
            // hold the UI thread. The source values are read from CnaValueArray when this work
            // runs, not when the dialog closed.
            // The source camera and Cnalib are taken once here, so the work item keeps using them
            // even if the bound camera changes or the panel is uninitialized while it runs.
            var srcCna = m_cna;
            var srcCameraNo = m_cameraNo;
            ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(object obj)
            {
                var m_cna = srcCna;
                var m_cameraNo = srcCameraNo;
                // Holds the filled buffers in the order they were filled; that is also the order
                // in which each target receives them.
                var comList = new List<byte[]>();
                {
                    // The working buffer. Its first byte starts at 0, and the loops below treat a
                    // non-zero first byte as a buffer that holds data.
                    var com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
                    com[0] = 0x00; // NUM:連結コマンド使用.
                    {
                        // A setting is packed only while the source reports Connect and the
                        // setting's m_valid flag is set. Connect is read again for every setting,
                        // so if the source drops mid-way, the remaining settings are left out.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].MatrixMatrixOn.m_valid == true)
                           )
                        {
                            // Passing com gives the Send call a buffer to fill. A true return ends
                            // the loop. A false return with the first byte still 0 also ends it,
                            // leaving the setting out. A false return with a non-zero first byte
                            // stores the current buffer through AddComsAndNewCom and retries the
                            // same setting on a fresh one.
                            while (true)
                            {
                                if (true == m_cna.SendMatrixMatrixOnCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    m_cna.CnaValueArray[m_cameraNo].MatrixMatrixOn.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Second setting: MatrixPresetMatrixOn, sent with the same CM_ABS
                        // modifier as the live radio click but addressed to the source camera
                        // rather than AllOn.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].MatrixPresetMatrixOn.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixPresetMatrixOnCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    m_cna.CnaValueArray[m_cameraNo].MatrixPresetMatrixOn.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Third setting: the preset type is copied as its stored m_value with
                        // CM_ABS. PresetMatrixType_ChangeRel, by contrast, only ever sends 128
                        // or 64.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].MatrixPresetMatrix.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixPresetMatrixCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    m_cna.CnaValueArray[m_cameraNo].MatrixPresetMatrix.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Fourth setting, MatrixUserMatrixOn. Every packed setting reads m_value
                        // from the source's entry at the moment it is packed.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].MatrixUserMatrixOn.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixUserMatrixOnCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    m_cna.CnaValueArray[m_cameraNo].MatrixUserMatrixOn.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Fifth setting. The six analog values follow in the order RG, GB, BR, GR,
                        // BG, RB, which differs from the clear order RG, GB, BR, RB, GR, BG; each
                        // is sent as an absolute CM_ABS value.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].MatrixRG.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixRGCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    m_cna.CnaValueArray[m_cameraNo].MatrixRG.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Sixth setting, MatrixGB. An invalid value is skipped without leaving a
                        // gap, so the later settings move up in the buffer.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].MatrixGB.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixGBCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    m_cna.CnaValueArray[m_cameraNo].MatrixGB.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Seventh setting, MatrixBR.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].MatrixBR.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixBRCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    m_cna.CnaValueArray[m_cameraNo].MatrixBR.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Eighth setting, MatrixGR, which comes before BG and RB here, as in the
                        // binding order.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].MatrixGR.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixGRCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    m_cna.CnaValueArray[m_cameraNo].MatrixGR.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Ninth setting, MatrixBG.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].MatrixBG.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixBGCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    m_cna.CnaValueArray[m_cameraNo].MatrixBG.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Tenth setting, MatrixRB, the last of the analog values.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].MatrixRB.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixRBCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    m_cna.CnaValueArray[m_cameraNo].MatrixRB.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Eleventh setting: the multi-matrix flag, read from MatrixMltMatrixOn and
                        // sent with SendMatrixMultiMatrixOnCom.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].MatrixMltMatrixOn.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixMultiMatrixOnCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    m_cna.CnaValueArray[m_cameraNo].MatrixMltMatrixOn.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // From here, hue and saturation alternate per slot, Hue1 then Saturation1
                        // and so on. Slot N's hue is the (10 + 2N)th setting and its saturation
                        // the (11 + 2N)th, so Matrix1Hue is twelfth and goes out with index 0.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix1Hue.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixHueCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    0,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix1Hue.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Thirteenth setting: Matrix1Saturation with index 0, the same zero-based
                        // scheme as Saturation1's handlers.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix1Saturation.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixSaturationCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    0,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix1Saturation.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Fourteenth setting: Matrix2Hue with index 1.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix2Hue.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixHueCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    1,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix2Hue.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Fifteenth setting: Matrix2Saturation with index 1.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix2Saturation.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixSaturationCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    1,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix2Saturation.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Sixteenth setting: Matrix3Hue with index 2.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix3Hue.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixHueCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    2,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix3Hue.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Seventeenth setting: Matrix3Saturation with index 2.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix3Saturation.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixSaturationCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    2,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix3Saturation.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Eighteenth setting: Matrix4Hue with index 3.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix4Hue.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixHueCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    3,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix4Hue.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Nineteenth setting: Matrix4Saturation with index 3.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix4Saturation.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixSaturationCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    3,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix4Saturation.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Twentieth setting: Matrix5Hue with index 4. If the buffer fills here,
                        // the loop stores it and packs Matrix5Hue again at the start of a new
                        // buffer.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix5Hue.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixHueCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    4,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix5Hue.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Twenty-first setting: Matrix5Saturation with index 4.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix5Saturation.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixSaturationCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    4,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix5Saturation.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Twenty-second setting: Matrix6Hue with index 5.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix6Hue.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixHueCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    5,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix6Hue.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Twenty-third setting: Matrix6Saturation with index 5.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix6Saturation.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixSaturationCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    5,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix6Saturation.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Twenty-fourth setting: Matrix7Hue with index 6.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix7Hue.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixHueCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    6,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix7Hue.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Twenty-fifth setting: Matrix7Saturation with index 6.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix7Saturation.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixSaturationCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    6,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix7Saturation.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Twenty-sixth setting: Matrix8Hue with index 7.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix8Hue.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixHueCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    7,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix8Hue.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Twenty-seventh setting: Matrix8Saturation with index 7.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix8Saturation.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixSaturationCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    7,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix8Saturation.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Twenty-eighth setting: Matrix9Hue with index 8.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix9Hue.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixHueCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    8,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix9Hue.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Twenty-ninth setting: Matrix9Saturation with index 8.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix9Saturation.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixSaturationCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    8,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix9Saturation.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Thirtieth setting: Matrix10Hue with index 9.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix10Hue.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixHueCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    9,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix10Hue.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Thirty-first setting: Matrix10Saturation with index 9.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix10Saturation.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixSaturationCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    9,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix10Saturation.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Thirty-second setting: Matrix11Hue with index 10.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix11Hue.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixHueCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    10,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix11Hue.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Thirty-third setting: Matrix11Saturation with index 10.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix11Saturation.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixSaturationCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    10,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix11Saturation.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Thirty-fourth setting: Matrix12Hue with index 11.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix12Hue.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixHueCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    11,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix12Hue.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Thirty-fifth setting: Matrix12Saturation with index 11.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix12Saturation.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixSaturationCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    11,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix12Saturation.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Thirty-sixth setting: Matrix13Hue with index 12.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix13Hue.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixHueCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    12,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix13Hue.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Thirty-seventh setting: Matrix13Saturation with index 12.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix13Saturation.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixSaturationCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    12,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix13Saturation.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Thirty-eighth setting: Matrix14Hue with index 13.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix14Hue.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixHueCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    13,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix14Hue.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Thirty-ninth setting: Matrix14Saturation with index 13.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix14Saturation.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixSaturationCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    13,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix14Saturation.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Fortieth setting: Matrix15Hue with index 14.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix15Hue.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixHueCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    14,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix15Hue.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Forty-first setting: Matrix15Saturation with index 14.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix15Saturation.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixSaturationCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    14,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix15Saturation.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Forty-second setting: Matrix16Hue with index 15, the highest hue index.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix16Hue.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixHueCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    15,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix16Hue.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Forty-third setting: Matrix16Saturation with index 15.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].Matrix16Saturation.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixSaturationCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    15,
                                    m_cna.CnaValueArray[m_cameraNo].Matrix16Saturation.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                        // Forty-fourth and last setting: the adaptive flag. After it, the working
                        // buffer may still hold data that no loop has stored yet.
                        if ((m_cna.CnaValueArray[m_cameraNo].Connect == true)
                         && (m_cna.CnaValueArray[m_cameraNo].MatrixAdaptiveMatrixOn.m_valid == true)
                           )
                        {
                            while (true)
                            {/* 接続さらにはValid時のみ */
                                if (true == m_cna.SendMatrixAdaptiveMatrixOnCom(
                                    (AddressModifier)m_cameraNo,
                                    CommandModifier.CM_ABS,
                                    m_cna.CnaValueArray[m_cameraNo].MatrixAdaptiveMatrixOn.m_value,
                                    com
                                    ))
                                    break;
                                if (com[0] <= 0x00)
                                    break;
                                AddComsAndNewCom(comList, ref com);
                            }
                        }
                    }
                    // After the last setting, a buffer that still holds data (first byte above 0)
                    // is kept. An untouched buffer is dropped, so comList never ends with an empty
                    // one.
                    if (com[0] > 0x00)
                    {/* 連結コマンドにデータが残っていたら */
                        comList.Add(com);
                    }
                }

                // If no setting was valid, or the source was disconnected throughout, nothing is
                // sent to any target.
                if (comList.Count() <= 0)
                    return;
                // Targets come from the dialog selection. The source camera is skipped even if it
                // was chosen, and a target is served only while both it and the source report
                // Connect at the moment it is reached.
                foreach (var n in cams)
                {
                    if ((n != m_cameraNo)
                        && (m_cna.CnaValueArray[m_cameraNo].Connect == true)
                        && (m_cna.CnaValueArray[n].Connect == true))
                    {
                        foreach (var com in comList)
                        {
                            if (com == null)
                                continue;
                            // The same arrays are reused for every target. Byte 3 is overwritten
                            // with the target number before each send, so with targets 2 and 5
                            // every buffer goes out first with 2 there and then with 5, replacing
                            // whatever the packing left in byte 3.
                            com[3] = (byte)n;
                            m_cna.SendCom(com);

                            // At least 50 ms passes between sends: with three buffers and two
                            // targets that makes six sends and about 300 ms.
                            Thread.Sleep(50);
                        }
                    }
                }
            }));
        }

        /// <summary>
        /// Stores the current buffer and gives the caller a fresh one through ref. Without ref, the
        /// caller would keep writing into the array already in the list. Each new buffer is 61
        /// bytes with its first byte at 0, like the one CopyPanel starts with.
        /// </summary>
        private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
        {
            coms.Add(com);
            com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            com[0] = 0x00; // NUM:連結コマンド使用.
        }
        #endregion
    }
}
