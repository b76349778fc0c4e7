/*
 * Binds each value element of this overview control, once, to its reference values on the overview
 * panel. Initialize stores the Cnalib and the panel, then makes the control's BasisCameraNo follow
 * the panel's. For every value element it then builds two bindings. The first is a three-input
 * MultiBinding that sets the element's Foreground: its inputs are the element's Content, the
 * panel's matching BasisValue… property and the panel's BasisCameraNo, passed through
 * OverviewContentForegroundConverter with the control's CameraNo as the parameter. The second is a
 * OneWay binding that copies the element's Content into the control's matching …Value dependency
 * property. After all of these it calls SetBindingToData and sets IsInitializedControl, and from
 * then on later calls do nothing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Interop;
using System.Windows.Media;
using System.Xml.Serialization;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewMatrixControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewMatrixControl : UserControl, IOverviewCtrl
    {
        #region パブリックメソッド

        /// <summary>
        /// 初期化処理
        /// </summary>
        public void Initialize(Telririx.Common.CnaClassLibrary.Cnalib cna, IOverviewPanel panel)
        {
            // The whole body is skipped once IsInitializedControl is true, so a second call keeps
            // the first cna and panel and adds no bindings. The flag is set only at the very end.
            // If any step below throws, the flag stays false and a later call runs every step
            // again; BindingOperations.SetBinding then replaces the binding a target property
            // already has rather than adding a second one.
            if (!IsInitializedControl)
            {
                // The Cnalib is only stored here; no step of this method reads it.
                m_cna = cna;
                // Every binding below that reads a BasisValue… or BasisCameraNo path uses this
                // panel as its explicit Source, so the panel has to be assigned before they are
                // built. Each path is resolved by name against the panel's runtime type. A
                // property that is missing or misspelt produces only a binding trace error, not an
                // exception.
                m_panel = panel;

                // The control's own BasisCameraNo follows the panel's. Source is set explicitly
                // here and on every later binding, so the control's DataContext plays no part in
                // any of them.
                Binding b_config = new Binding("BasisCameraNo");
                b_config.Source = m_panel;
                // OneWay means values flow from the panel to this control only. Assigning
                // BasisCameraNo on the control directly would remove this binding rather than
                // write the value back to the panel.
                b_config.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, BasisCameraNoProperty, b_config);

                // マトリックス用
                MultiBinding mb_ccm = new MultiBinding();
                // Input 0 of the Matrix foreground converter is the value currently shown in
                // Matrix. Because Content is one of the inputs, every change to what Matrix
                // displays runs the converter again and recomputes the colour.
                Binding m_ccm = new Binding("Content");
                m_ccm.Source = Matrix;
                m_ccm.Mode = BindingMode.OneWay;
                mb_ccm.Bindings.Add(m_ccm);
                // Input 1 is the panel's BasisValueMatrix. The converter receives the inputs in
                // the order they are added: index 0 is Content, 1 is the basis value and 2 is the
                // basis camera number. Reordering these Add calls therefore shifts every index the
                // converter reads. The same order is kept in every block of this method.
                Binding m_ostd0 = new Binding("BasisValueMatrix");
                m_ostd0.Source = m_panel;
                m_ostd0.Mode = BindingMode.OneWay;
                mb_ccm.Bindings.Add(m_ostd0);
                // Input 2 is read straight from the panel, not through the control's own
                // BasisCameraNo bound above, so this colour does not depend on that earlier
                // binding. When the panel reports a new BasisCameraNo, all 44 foreground
                // MultiBindings built here are evaluated again, because each one includes this
                // path. The panel has to raise a change notification for that to happen.
                Binding m_cm = new Binding("BasisCameraNo");
                m_cm.Source = m_panel;
                m_cm.Mode = BindingMode.OneWay;
                mb_ccm.Bindings.Add(m_cm);
                // The parameter is the value CameraNo has at this moment; it is not a binding. For
                // example, if CameraNo is 3 when Initialize runs and later becomes 5, the
                // converter still receives 3. Calling Initialize again does not refresh it,
                // because the guard above skips the whole body. CameraNo must therefore hold the
                // wanted value before Initialize is first called.
                mb_ccm.ConverterParameter = CameraNo;
                // Each element gets its own converter instance; no two elements share one in this
                // method.
                mb_ccm.Converter = new OverviewContentForegroundConverter();
                // OneWay means a Foreground assigned to Matrix never flows back into any of the
                // three inputs.
                mb_ccm.Mode = BindingMode.OneWay;
                // This binding becomes Matrix's local Foreground value, which outranks style
                // setters and triggers. Any code that later assigns Matrix.Foreground directly
                // replaces the binding, and the colour then stays at whatever was assigned.
                BindingOperations.SetBinding(Matrix, Control.ForegroundProperty, mb_ccm);

                // A second, plain binding on the same Content mirrors the displayed value into the
                // control. It is independent of the foreground MultiBinding.
                Binding b_ccm = new Binding("Content");
                b_ccm.Source = Matrix;
                b_ccm.Mode = BindingMode.OneWay;

                // MatrixValue on the control now tracks Matrix.Content in one direction only.
                // Setting MatrixValue directly neither changes Matrix nor keeps the binding,
                // because a local value replaces it.
                BindingOperations.SetBinding(this, MatrixValueProperty, b_ccm);

                // プリセットマトリックス用
                MultiBinding mb_cpm = new MultiBinding();
                // PresetMatrix uses the same three-input layout as Matrix, with its Content as
                // input 0.
                Binding m_cpm = new Binding("Content");
                m_cpm.Source = PresetMatrix;
                m_cpm.Mode = BindingMode.OneWay;
                mb_cpm.Bindings.Add(m_cpm);
                // Input 1 is BasisValuePresetMatrix, the panel property paired with PresetMatrix
                // in this block.
                Binding m_ostd1 = new Binding("BasisValuePresetMatrix");
                m_ostd1.Source = m_panel;
                m_ostd1.Mode = BindingMode.OneWay;
                mb_cpm.Bindings.Add(m_ostd1);
                Binding m_cpmC = new Binding("BasisCameraNo");
                m_cpmC.Source = m_panel;
                m_cpmC.Mode = BindingMode.OneWay;
                mb_cpm.Bindings.Add(m_cpmC);
                // CameraNo is read again here, during the same single call, and is fixed from then
                // on in the same way as for Matrix.
                mb_cpm.ConverterParameter = CameraNo;
                mb_cpm.Converter = new OverviewContentForegroundConverter();
                mb_cpm.Mode = BindingMode.OneWay;
                // The converter result now drives PresetMatrix's Foreground. A change to its
                // Content, to BasisValuePresetMatrix or to the panel's camera number recomputes
                // the colour.
                BindingOperations.SetBinding(PresetMatrix, Control.ForegroundProperty, mb_cpm);

                Binding b_cpm = new Binding("Content");
                b_cpm.Source = PresetMatrix;
                b_cpm.Mode = BindingMode.OneWay;

                // PresetMatrixValue follows PresetMatrix.Content. The mirror and the foreground
                // binding are separate, so removing one leaves the other working.
                BindingOperations.SetBinding(this, PresetMatrixValueProperty, b_cpm);


                // プリセットマトリックスタイプ用
                MultiBinding mb_cpmt = new MultiBinding();
                // PresetMatrixType's Content feeds both its foreground converter and the
                // PresetMatrixTypeValue mirror below.
                Binding m_cpmt = new Binding("Content");
                m_cpmt.Source = PresetMatrixType;
                m_cpmt.Mode = BindingMode.OneWay;
                mb_cpmt.Bindings.Add(m_cpmt);
                // Input 1 comes from BasisValuePresetMatrixType. If this path did not resolve on
                // the panel, the converter would receive DependencyProperty.UnsetValue at index 1
                // instead of a value.
                Binding m_ostd1t = new Binding("BasisValuePresetMatrixType");
                m_ostd1t.Source = m_panel;
                m_ostd1t.Mode = BindingMode.OneWay;
                mb_cpmt.Bindings.Add(m_ostd1t);
                Binding m_cpmtC = new Binding("BasisCameraNo");
                m_cpmtC.Source = m_panel;
                m_cpmtC.Mode = BindingMode.OneWay;
                mb_cpmt.Bindings.Add(m_cpmtC);
                // The same CameraNo value is fixed as the parameter, so this element is coloured
                // against the same camera number as the matrix blocks above.
                mb_cpmt.ConverterParameter = CameraNo;
                mb_cpmt.Converter = new OverviewContentForegroundConverter();
                mb_cpmt.Mode = BindingMode.OneWay;
                // Binding Foreground on PresetMatrixType overrides any Foreground given in markup
                // or a style for that element.
                BindingOperations.SetBinding(PresetMatrixType, Control.ForegroundProperty, mb_cpmt);

                Binding b_cpmt = new Binding("Content");
                b_cpmt.Source = PresetMatrixType;
                b_cpmt.Mode = BindingMode.OneWay;

                // PresetMatrixTypeValue mirrors PresetMatrixType.Content, one way only.
                BindingOperations.SetBinding(this, PresetMatrixTypeValueProperty, b_cpmt);

                // ユーザーマトリックス用
                MultiBinding mb_cum = new MultiBinding();
                // UserMatrix follows the same pattern: Content first, then the panel's value, then
                // the panel's camera number.
                Binding m_cum = new Binding("Content");
                m_cum.Source = UserMatrix;
                m_cum.Mode = BindingMode.OneWay;
                mb_cum.Bindings.Add(m_cum);
                // The UserMatrix element is paired with BasisValueUserMatrix; swapping this path
                // with another block's would colour UserMatrix against the wrong reference.
                Binding m_ostd2 = new Binding("BasisValueUserMatrix");
                m_ostd2.Source = m_panel;
                m_ostd2.Mode = BindingMode.OneWay;
                mb_cum.Bindings.Add(m_ostd2);
                Binding m_cum_C = new Binding("BasisCameraNo");
                m_cum_C.Source = m_panel;
                m_cum_C.Mode = BindingMode.OneWay;
                mb_cum.Bindings.Add(m_cum_C);
                // The parameter is fixed at this moment, exactly as for the earlier blocks.
                mb_cum.ConverterParameter = CameraNo;
                mb_cum.Converter = new OverviewContentForegroundConverter();
                mb_cum.Mode = BindingMode.OneWay;
                // UserMatrix's Foreground is now bound and is recomputed whenever any of its three
                // inputs changes.
                BindingOperations.SetBinding(UserMatrix, Control.ForegroundProperty, mb_cum);

                Binding b_cum = new Binding("Content");
                b_cum.Source = UserMatrix;
                b_cum.Mode = BindingMode.OneWay;

                // UserMatrixValue receives each change of UserMatrix.Content.
                BindingOperations.SetBinding(this, UserMatrixValueProperty, b_cum);

                // R-G用
                MultiBinding mb_crg = new MultiBinding();
                // R-G block: the RG element's Content is input 0 of its own converter.
                Binding m_crg = new Binding("Content");
                m_crg.Source = RG;
                m_crg.Mode = BindingMode.OneWay;
                mb_crg.Bindings.Add(m_crg);
                // Input 1 is BasisValueRG; each of the six colour-pair elements below is paired
                // with the panel property named after the same pair.
                Binding m_ostd3 = new Binding("BasisValueRG");
                m_ostd3.Source = m_panel;
                m_ostd3.Mode = BindingMode.OneWay;
                mb_crg.Bindings.Add(m_ostd3);
                Binding m_crg_c = new Binding("BasisCameraNo");
                m_crg_c.Source = m_panel;
                m_crg_c.Mode = BindingMode.OneWay;
                mb_crg.Bindings.Add(m_crg_c);
                // The same fixed CameraNo goes to the converter here as in every other block.
                mb_crg.ConverterParameter = CameraNo;
                mb_crg.Converter = new OverviewContentForegroundConverter();
                mb_crg.Mode = BindingMode.OneWay;
                // RG's Foreground becomes a local binding; assigning RG.Foreground elsewhere would
                // remove it.
                BindingOperations.SetBinding(RG, Control.ForegroundProperty, mb_crg);

                Binding b_crg = new Binding("Content");
                b_crg.Source = RG;
                b_crg.Mode = BindingMode.OneWay;

                // RGValue mirrors RG.Content one way.
                BindingOperations.SetBinding(this, RGValueProperty, b_crg);

                // G-B用
                MultiBinding mb_cgb = new MultiBinding();
                // G-B block: GB's Content is input 0.
                Binding m_cgb = new Binding("Content");
                m_cgb.Source = GB;
                m_cgb.Mode = BindingMode.OneWay;
                mb_cgb.Bindings.Add(m_cgb);
                // GB is paired with BasisValueGB on the panel.
                Binding m_ostd4 = new Binding("BasisValueGB");
                m_ostd4.Source = m_panel;
                m_ostd4.Mode = BindingMode.OneWay;
                mb_cgb.Bindings.Add(m_ostd4);
                Binding m_cgb_c = new Binding("BasisCameraNo");
                m_cgb_c.Source = m_panel;
                m_cgb_c.Mode = BindingMode.OneWay;
                mb_cgb.Bindings.Add(m_cgb_c);
                // The parameter is the same CameraNo value, read during this call.
                mb_cgb.ConverterParameter = CameraNo;
                mb_cgb.Converter = new OverviewContentForegroundConverter();
                mb_cgb.Mode = BindingMode.OneWay;
                // GB's colour now follows its converter.
                BindingOperations.SetBinding(GB, Control.ForegroundProperty, mb_cgb);

                Binding b_cgb = new Binding("Content");
                b_cgb.Source = GB;
                b_cgb.Mode = BindingMode.OneWay;

                // GBValue tracks GB.Content; writes to GBValue do not reach GB.
                BindingOperations.SetBinding(this, GBValueProperty, b_cgb);

                // B-R用
                MultiBinding mb_ccb = new MultiBinding();
                // B-R block: BR's Content is input 0, even though the local variable names in this
                // block differ from those of the others.
                Binding m_ccb = new Binding("Content");
                m_ccb.Source = BR;
                m_ccb.Mode = BindingMode.OneWay;
                mb_ccb.Bindings.Add(m_ccb);
                // BR is paired with BasisValueBR.
                Binding m_ostd5 = new Binding("BasisValueBR");
                m_ostd5.Source = m_panel;
                m_ostd5.Mode = BindingMode.OneWay;
                mb_ccb.Bindings.Add(m_ostd5);
                Binding m_ccb_c = new Binding("BasisCameraNo");
                m_ccb_c.Source = m_panel;
                m_ccb_c.Mode = BindingMode.OneWay;
                mb_ccb.Bindings.Add(m_ccb_c);
                // CameraNo is fixed here in the same way as in the blocks before.
                mb_ccb.ConverterParameter = CameraNo;
                mb_ccb.Converter = new OverviewContentForegroundConverter();
                mb_ccb.Mode = BindingMode.OneWay;
                // BR's Foreground is bound from this point on.
                BindingOperations.SetBinding(BR, Control.ForegroundProperty, mb_ccb);

                Binding b_ccb = new Binding("Content");
                b_ccb.Source = BR;
                b_ccb.Mode = BindingMode.OneWay;

                // BRValue mirrors BR.Content.
                BindingOperations.SetBinding(this, BRValueProperty, b_ccb);

                // R-B用
                MultiBinding mb_srg = new MultiBinding();
                // R-B block: RB's Content is input 0 of its converter.
                Binding m_srg = new Binding("Content");
                m_srg.Source = RB;
                m_srg.Mode = BindingMode.OneWay;
                mb_srg.Bindings.Add(m_srg);
                // RB is paired with BasisValueRB, not BasisValueRG; the element and its path are
                // what must match, not the variable names.
                Binding m_ostd6 = new Binding("BasisValueRB");
                m_ostd6.Source = m_panel;
                m_ostd6.Mode = BindingMode.OneWay;
                mb_srg.Bindings.Add(m_ostd6);
                Binding m_srg_c = new Binding("BasisCameraNo");
                m_srg_c.Source = m_panel;
                m_srg_c.Mode = BindingMode.OneWay;
                mb_srg.Bindings.Add(m_srg_c);
                // The converter parameter is the same CameraNo value as before.
                mb_srg.ConverterParameter = CameraNo;
                mb_srg.Converter = new OverviewContentForegroundConverter();
                mb_srg.Mode = BindingMode.OneWay;
                // RB's colour is now driven by its converter.
                BindingOperations.SetBinding(RB, Control.ForegroundProperty, mb_srg);

                Binding b_srg = new Binding("Content");
                b_srg.Source = RB;
                b_srg.Mode = BindingMode.OneWay;

                // RBValue follows RB.Content in one direction.
                BindingOperations.SetBinding(this, RBValueProperty, b_srg);

                // G-R用
                MultiBinding mb_sgb = new MultiBinding();
                // G-R block: GR's Content is input 0.
                Binding m_sgb = new Binding("Content");
                m_sgb.Source = GR;
                m_sgb.Mode = BindingMode.OneWay;
                mb_sgb.Bindings.Add(m_sgb);
                // GR is paired with BasisValueGR.
                Binding m_ostd7 = new Binding("BasisValueGR");
                m_ostd7.Source = m_panel;
                m_ostd7.Mode = BindingMode.OneWay;
                mb_sgb.Bindings.Add(m_ostd7);
                Binding m_sgb_c = new Binding("BasisCameraNo");
                m_sgb_c.Source = m_panel;
                m_sgb_c.Mode = BindingMode.OneWay;
                mb_sgb.Bindings.Add(m_sgb_c);
                // The parameter comes from the same CameraNo read.
                mb_sgb.ConverterParameter = CameraNo;
                mb_sgb.Converter = new OverviewContentForegroundConverter();
                mb_sgb.Mode = BindingMode.OneWay;
                // GR's Foreground is now a bound local value.
                BindingOperations.SetBinding(GR, Control.ForegroundProperty, mb_sgb);

                Binding b_sgb = new Binding("Content");
                b_sgb.Source = GR;
                b_sgb.Mode = BindingMode.OneWay;

                // GRValue mirrors GR.Content.
                BindingOperations.SetBinding(this, GRValueProperty, b_sgb);

                // B-G用
                MultiBinding mb_sbr = new MultiBinding();
                // B-G block, the last of the six colour pairs: BG's Content is input 0.
                Binding m_sbr = new Binding("Content");
                m_sbr.Source = BG;
                m_sbr.Mode = BindingMode.OneWay;
                mb_sbr.Bindings.Add(m_sbr);
                // BG is paired with BasisValueBG.
                Binding m_ostd8 = new Binding("BasisValueBG");
                m_ostd8.Source = m_panel;
                m_ostd8.Mode = BindingMode.OneWay;
                mb_sbr.Bindings.Add(m_ostd8);
                Binding m_sbr_c = new Binding("BasisCameraNo");
                m_sbr_c.Source = m_panel;
                m_sbr_c.Mode = BindingMode.OneWay;
                mb_sbr.Bindings.Add(m_sbr_c);
                // The parameter is the same fixed CameraNo value.
                mb_sbr.ConverterParameter = CameraNo;
                mb_sbr.Converter = new OverviewContentForegroundConverter();
                mb_sbr.Mode = BindingMode.OneWay;
                // BG's colour is recomputed whenever BG's Content, BasisValueBG or the panel's
                // camera number changes.
                BindingOperations.SetBinding(BG, Control.ForegroundProperty, mb_sbr);

                Binding b_sbr = new Binding("Content");
                b_sbr.Source = BG;
                b_sbr.Mode = BindingMode.OneWay;

                // BGValue mirrors BG.Content one way.
                BindingOperations.SetBinding(this, BGValueProperty, b_sbr);

                // MULTI MATRIX用
                MultiBinding mb_cmum = new MultiBinding();
                // MultiMatrix uses the same three-input layout; its Content is input 0.
                Binding m_cmum = new Binding("Content");
                m_cmum.Source = MultiMatrix;
                m_cmum.Mode = BindingMode.OneWay;
                mb_cmum.Bindings.Add(m_cmum);
                // MultiMatrix is paired with BasisValueMultiMatrix.
                Binding m_ostd9 = new Binding("BasisValueMultiMatrix");
                m_ostd9.Source = m_panel;
                m_ostd9.Mode = BindingMode.OneWay;
                mb_cmum.Bindings.Add(m_ostd9);
                Binding mb_cmum_c = new Binding("BasisCameraNo");
                mb_cmum_c.Source = m_panel;
                mb_cmum_c.Mode = BindingMode.OneWay;
                mb_cmum.Bindings.Add(mb_cmum_c);
                // The parameter is the same CameraNo value.
                mb_cmum.ConverterParameter = CameraNo;
                mb_cmum.Converter = new OverviewContentForegroundConverter();
                mb_cmum.Mode = BindingMode.OneWay;
                // MultiMatrix's Foreground is bound from this point on.
                BindingOperations.SetBinding(MultiMatrix, Control.ForegroundProperty, mb_cmum);

                Binding b_ccmm = new Binding("Content");
                b_ccmm.Source = MultiMatrix;
                b_ccmm.Mode = BindingMode.OneWay;

                // MultiMatrixValue follows MultiMatrix.Content.
                BindingOperations.SetBinding(this, MultiMatrixValueProperty, b_ccmm);

                // HUE1用
                MultiBinding mb_ch1 = new MultiBinding();
                // The 16 numbered hue elements and the 16 numbered saturation elements follow,
                // alternating. Element N is always paired with the panel property ending in the
                // same number N, for example Hue1 with BasisValueHue1.
                Binding m_ch1 = new Binding("Content");
                m_ch1.Source = Hue1;
                m_ch1.Mode = BindingMode.OneWay;
                mb_ch1.Bindings.Add(m_ch1);
                // Hue1 is paired with BasisValueHue1.
                Binding m_ostd10 = new Binding("BasisValueHue1");
                m_ostd10.Source = m_panel;
                m_ostd10.Mode = BindingMode.OneWay;
                mb_ch1.Bindings.Add(m_ostd10);
                Binding m_ch1_c = new Binding("BasisCameraNo");
                m_ch1_c.Source = m_panel;
                m_ch1_c.Mode = BindingMode.OneWay;
                mb_ch1.Bindings.Add(m_ch1_c);
                // The parameter is the same CameraNo value as for the matrix elements.
                mb_ch1.ConverterParameter = CameraNo;
                mb_ch1.Converter = new OverviewContentForegroundConverter();
                mb_ch1.Mode = BindingMode.OneWay;
                // Hue1's colour now follows its converter.
                BindingOperations.SetBinding(Hue1, Control.ForegroundProperty, mb_ch1);

                Binding b_ch1 = new Binding("Content");
                b_ch1.Source = Hue1;
                b_ch1.Mode = BindingMode.OneWay;

                // Hue1Value mirrors Hue1.Content.
                BindingOperations.SetBinding(this, Hue1ValueProperty, b_ch1);

                // SATURATION1用
                MultiBinding mb_cs1 = new MultiBinding();
                // Saturation1 comes right after Hue1 and uses the same three-input layout.
                Binding m_cs1 = new Binding("Content");
                m_cs1.Source = Saturation1;
                m_cs1.Mode = BindingMode.OneWay;
                mb_cs1.Bindings.Add(m_cs1);
                // Saturation1 is paired with BasisValueSaturation1.
                Binding m_ostd11 = new Binding("BasisValueSaturation1");
                m_ostd11.Source = m_panel;
                m_ostd11.Mode = BindingMode.OneWay;
                mb_cs1.Bindings.Add(m_ostd11);
                Binding m_cs1_c = new Binding("BasisCameraNo");
                m_cs1_c.Source = m_panel;
                m_cs1_c.Mode = BindingMode.OneWay;
                mb_cs1.Bindings.Add(m_cs1_c);
                mb_cs1.ConverterParameter = CameraNo;
                mb_cs1.Converter = new OverviewContentForegroundConverter();
                mb_cs1.Mode = BindingMode.OneWay;
                // Saturation1's Foreground is bound from this point on.
                BindingOperations.SetBinding(Saturation1, Control.ForegroundProperty, mb_cs1);

                Binding b_cs1 = new Binding("Content");
                b_cs1.Source = Saturation1;
                b_cs1.Mode = BindingMode.OneWay;

                // Saturation1Value tracks Saturation1.Content one way.
                BindingOperations.SetBinding(this, Saturation1ValueProperty, b_cs1);

                // HUE2用
                MultiBinding mb_ch2 = new MultiBinding();
                // Hue2's Content is input 0 of its own converter.
                Binding m_ch2 = new Binding("Content");
                m_ch2.Source = Hue2;
                m_ch2.Mode = BindingMode.OneWay;
                mb_ch2.Bindings.Add(m_ch2);
                // Hue2 is paired with BasisValueHue2.
                Binding m_ostd12 = new Binding("BasisValueHue2");
                m_ostd12.Source = m_panel;
                m_ostd12.Mode = BindingMode.OneWay;
                mb_ch2.Bindings.Add(m_ostd12);
                Binding m_ch2_c = new Binding("BasisCameraNo");
                m_ch2_c.Source = m_panel;
                m_ch2_c.Mode = BindingMode.OneWay;
                mb_ch2.Bindings.Add(m_ch2_c);
                mb_ch2.ConverterParameter = CameraNo;
                mb_ch2.Converter = new OverviewContentForegroundConverter();
                mb_ch2.Mode = BindingMode.OneWay;
                // Hue2's colour is recomputed whenever any of its three inputs changes.
                BindingOperations.SetBinding(Hue2, Control.ForegroundProperty, mb_ch2);

                Binding b_ch2 = new Binding("Content");
                b_ch2.Source = Hue2;
                b_ch2.Mode = BindingMode.OneWay;

                // Hue2Value mirrors Hue2.Content.
                BindingOperations.SetBinding(this, Hue2ValueProperty, b_ch2);

                // SATURATION2用
                MultiBinding mb_cs2 = new MultiBinding();
                // Saturation2's Content is input 0 of its converter.
                Binding m_cs2 = new Binding("Content");
                m_cs2.Source = Saturation2;
                m_cs2.Mode = BindingMode.OneWay;
                mb_cs2.Bindings.Add(m_cs2);
                // Saturation2 is paired with BasisValueSaturation2.
                Binding m_ostd13 = new Binding("BasisValueSaturation2");
                m_ostd13.Source = m_panel;
                m_ostd13.Mode = BindingMode.OneWay;
                mb_cs2.Bindings.Add(m_ostd13);
                Binding m_cs2_c = new Binding("BasisCameraNo");
                m_cs2_c.Source = m_panel;
                m_cs2_c.Mode = BindingMode.OneWay;
                mb_cs2.Bindings.Add(m_cs2_c);
                mb_cs2.ConverterParameter = CameraNo;
                mb_cs2.Converter = new OverviewContentForegroundConverter();
                mb_cs2.Mode = BindingMode.OneWay;
                // Saturation2's Foreground is now bound.
                BindingOperations.SetBinding(Saturation2, Control.ForegroundProperty, mb_cs2);

                Binding b_cs2 = new Binding("Content");
                b_cs2.Source = Saturation2;
                b_cs2.Mode = BindingMode.OneWay;

                // Saturation2Value follows Saturation2.Content.
                BindingOperations.SetBinding(this, Saturation2ValueProperty, b_cs2);

                // HUE3用
                MultiBinding mb_ch3 = new MultiBinding();
                // Hue3 follows the same pattern as the earlier hue elements.
                Binding m_ch3 = new Binding("Content");
                m_ch3.Source = Hue3;
                m_ch3.Mode = BindingMode.OneWay;
                mb_ch3.Bindings.Add(m_ch3);
                // Hue3 is paired with BasisValueHue3.
                Binding m_ostd14 = new Binding("BasisValueHue3");
                m_ostd14.Source = m_panel;
                m_ostd14.Mode = BindingMode.OneWay;
                mb_ch3.Bindings.Add(m_ostd14);
                Binding m_ch3_c = new Binding("BasisCameraNo");
                m_ch3_c.Source = m_panel;
                m_ch3_c.Mode = BindingMode.OneWay;
                mb_ch3.Bindings.Add(m_ch3_c);
                mb_ch3.ConverterParameter = CameraNo;
                mb_ch3.Converter = new OverviewContentForegroundConverter();
                mb_ch3.Mode = BindingMode.OneWay;
                // Hue3's colour is bound from this point on.
                BindingOperations.SetBinding(Hue3, Control.ForegroundProperty, mb_ch3);

                Binding b_ch3 = new Binding("Content");
                b_ch3.Source = Hue3;
                b_ch3.Mode = BindingMode.OneWay;

                // Hue3Value mirrors Hue3.Content.
                BindingOperations.SetBinding(this, Hue3ValueProperty, b_ch3);

                // SATURATION3用
                MultiBinding mb_cs3 = new MultiBinding();
                // Saturation3's Content is input 0.
                Binding m_cs3 = new Binding("Content");
                m_cs3.Source = Saturation3;
                m_cs3.Mode = BindingMode.OneWay;
                mb_cs3.Bindings.Add(m_cs3);
                // Saturation3 is paired with BasisValueSaturation3.
                Binding m_ostd15 = new Binding("BasisValueSaturation3");
                m_ostd15.Source = m_panel;
                m_ostd15.Mode = BindingMode.OneWay;
                mb_cs3.Bindings.Add(m_ostd15);
                Binding m_cs3_c = new Binding("BasisCameraNo");
                m_cs3_c.Source = m_panel;
                m_cs3_c.Mode = BindingMode.OneWay;
                mb_cs3.Bindings.Add(m_cs3_c);
                mb_cs3.ConverterParameter = CameraNo;
                mb_cs3.Converter = new OverviewContentForegroundConverter();
                mb_cs3.Mode = BindingMode.OneWay;
                // Saturation3's Foreground is now driven by its converter.
                BindingOperations.SetBinding(Saturation3, Control.ForegroundProperty, mb_cs3);

                Binding b_cs3 = new Binding("Content");
                b_cs3.Source = Saturation3;
                b_cs3.Mode = BindingMode.OneWay;

                // Saturation3Value follows Saturation3.Content.
                BindingOperations.SetBinding(this, Saturation3ValueProperty, b_cs3);

                // HUE4用
                MultiBinding mb_ch4 = new MultiBinding();
                // Hue4's Content is input 0.
                Binding m_ch4 = new Binding("Content");
                m_ch4.Source = Hue4;
                m_ch4.Mode = BindingMode.OneWay;
                mb_ch4.Bindings.Add(m_ch4);
                // Hue4 is paired with BasisValueHue4.
                Binding m_ostd16 = new Binding("BasisValueHue4");
                m_ostd16.Source = m_panel;
                m_ostd16.Mode = BindingMode.OneWay;
                mb_ch4.Bindings.Add(m_ostd16);
                Binding m_ch4_c = new Binding("BasisCameraNo");
                m_ch4_c.Source = m_panel;
                m_ch4_c.Mode = BindingMode.OneWay;
                mb_ch4.Bindings.Add(m_ch4_c);
                mb_ch4.ConverterParameter = CameraNo;
                mb_ch4.Converter = new OverviewContentForegroundConverter();
                mb_ch4.Mode = BindingMode.OneWay;
                // Hue4's Foreground is bound from this point on.
                BindingOperations.SetBinding(Hue4, Control.ForegroundProperty, mb_ch4);

                Binding b_ch4 = new Binding("Content");
                b_ch4.Source = Hue4;
                b_ch4.Mode = BindingMode.OneWay;

                // Hue4Value mirrors Hue4.Content one way.
                BindingOperations.SetBinding(this, Hue4ValueProperty, b_ch4);

                // SATURATION4用
                MultiBinding mb_cs4 = new MultiBinding();
                // Saturation4's Content is input 0.
                Binding m_cs4 = new Binding("Content");
                m_cs4.Source = Saturation4;
                m_cs4.Mode = BindingMode.OneWay;
                mb_cs4.Bindings.Add(m_cs4);
                // Saturation4 is paired with BasisValueSaturation4.
                Binding m_ostd17 = new Binding("BasisValueSaturation4");
                m_ostd17.Source = m_panel;
                m_ostd17.Mode = BindingMode.OneWay;
                mb_cs4.Bindings.Add(m_ostd17);
                Binding m_cs4_c = new Binding("BasisCameraNo");
                m_cs4_c.Source = m_panel;
                m_cs4_c.Mode = BindingMode.OneWay;
                mb_cs4.Bindings.Add(m_cs4_c);
                mb_cs4.ConverterParameter = CameraNo;
                mb_cs4.Converter = new OverviewContentForegroundConverter();
                mb_cs4.Mode = BindingMode.OneWay;
                // Saturation4's colour follows its converter.
                BindingOperations.SetBinding(Saturation4, Control.ForegroundProperty, mb_cs4);

                Binding b_cs4 = new Binding("Content");
                b_cs4.Source = Saturation4;
                b_cs4.Mode = BindingMode.OneWay;

                // Saturation4Value follows Saturation4.Content.
                BindingOperations.SetBinding(this, Saturation4ValueProperty, b_cs4);

                // HUE5用
                MultiBinding mb_ch5 = new MultiBinding();
                // Hue5's Content is input 0.
                Binding m_ch5 = new Binding("Content");
                m_ch5.Source = Hue5;
                m_ch5.Mode = BindingMode.OneWay;
                mb_ch5.Bindings.Add(m_ch5);
                // Hue5 is paired with BasisValueHue5.
                Binding m_ostd18 = new Binding("BasisValueHue5");
                m_ostd18.Source = m_panel;
                m_ostd18.Mode = BindingMode.OneWay;
                mb_ch5.Bindings.Add(m_ostd18);
                Binding m_ch5_c = new Binding("BasisCameraNo");
                m_ch5_c.Source = m_panel;
                m_ch5_c.Mode = BindingMode.OneWay;
                mb_ch5.Bindings.Add(m_ch5_c);
                mb_ch5.ConverterParameter = CameraNo;
                mb_ch5.Converter = new OverviewContentForegroundConverter();
                mb_ch5.Mode = BindingMode.OneWay;
                // Hue5's Foreground is now bound.
                BindingOperations.SetBinding(Hue5, Control.ForegroundProperty, mb_ch5);

                Binding b_ch5 = new Binding("Content");
                b_ch5.Source = Hue5;
                b_ch5.Mode = BindingMode.OneWay;

                // Hue5Value mirrors Hue5.Content.
                BindingOperations.SetBinding(this, Hue5ValueProperty, b_ch5);

                // SATURATION5用
                MultiBinding mb_cs5 = new MultiBinding();
                // Saturation5's Content is input 0.
                Binding m_cs5 = new Binding("Content");
                m_cs5.Source = Saturation5;
                m_cs5.Mode = BindingMode.OneWay;
                mb_cs5.Bindings.Add(m_cs5);
                // Saturation5 is paired with BasisValueSaturation5.
                Binding m_ostd19 = new Binding("BasisValueSaturation5");
                m_ostd19.Source = m_panel;
                m_ostd19.Mode = BindingMode.OneWay;
                mb_cs5.Bindings.Add(m_ostd19);
                Binding m_cs5_c = new Binding("BasisCameraNo");
                m_cs5_c.Source = m_panel;
                m_cs5_c.Mode = BindingMode.OneWay;
                mb_cs5.Bindings.Add(m_cs5_c);
                mb_cs5.ConverterParameter = CameraNo;
                mb_cs5.Converter = new OverviewContentForegroundConverter();
                mb_cs5.Mode = BindingMode.OneWay;
                // Saturation5's colour is driven by its converter.
                BindingOperations.SetBinding(Saturation5, Control.ForegroundProperty, mb_cs5);

                Binding b_cs5 = new Binding("Content");
                b_cs5.Source = Saturation5;
                b_cs5.Mode = BindingMode.OneWay;

                // Saturation5Value follows Saturation5.Content.
                BindingOperations.SetBinding(this, Saturation5ValueProperty, b_cs5);

                // HUE6用
                MultiBinding mb_ch6 = new MultiBinding();
                // Hue6's Content is input 0.
                Binding m_ch6 = new Binding("Content");
                m_ch6.Source = Hue6;
                m_ch6.Mode = BindingMode.OneWay;
                mb_ch6.Bindings.Add(m_ch6);
                // Hue6 is paired with BasisValueHue6.
                Binding m_ostd20 = new Binding("BasisValueHue6");
                m_ostd20.Source = m_panel;
                m_ostd20.Mode = BindingMode.OneWay;
                mb_ch6.Bindings.Add(m_ostd20);
                Binding m_ch6_c = new Binding("BasisCameraNo");
                m_ch6_c.Source = m_panel;
                m_ch6_c.Mode = BindingMode.OneWay;
                mb_ch6.Bindings.Add(m_ch6_c);
                mb_ch6.ConverterParameter = CameraNo;
                mb_ch6.Converter = new OverviewContentForegroundConverter();
                mb_ch6.Mode = BindingMode.OneWay;
                // Hue6's Foreground is bound from this point on.
                BindingOperations.SetBinding(Hue6, Control.ForegroundProperty, mb_ch6);

                Binding b_ch6 = new Binding("Content");
                b_ch6.Source = Hue6;
                b_ch6.Mode = BindingMode.OneWay;

                // Hue6Value mirrors Hue6.Content.
                BindingOperations.SetBinding(this, Hue6ValueProperty, b_ch6);

                // SATURATION6用
                MultiBinding mb_cs6 = new MultiBinding();
                // Saturation6's Content is input 0.
                Binding m_cs6 = new Binding("Content");
                m_cs6.Source = Saturation6;
                m_cs6.Mode = BindingMode.OneWay;
                mb_cs6.Bindings.Add(m_cs6);
                // Saturation6 is paired with BasisValueSaturation6.
                Binding m_ostd21 = new Binding("BasisValueSaturation6");
                m_ostd21.Source = m_panel;
                m_ostd21.Mode = BindingMode.OneWay;
                mb_cs6.Bindings.Add(m_ostd21);
                Binding m_cs6_c = new Binding("BasisCameraNo");
                m_cs6_c.Source = m_panel;
                m_cs6_c.Mode = BindingMode.OneWay;
                mb_cs6.Bindings.Add(m_cs6_c);
                mb_cs6.ConverterParameter = CameraNo;
                mb_cs6.Converter = new OverviewContentForegroundConverter();
                mb_cs6.Mode = BindingMode.OneWay;
                // Saturation6's colour follows its converter.
                BindingOperations.SetBinding(Saturation6, Control.ForegroundProperty, mb_cs6);

                Binding b_cs6 = new Binding("Content");
                b_cs6.Source = Saturation6;
                b_cs6.Mode = BindingMode.OneWay;

                // Saturation6Value follows Saturation6.Content.
                BindingOperations.SetBinding(this, Saturation6ValueProperty, b_cs6);

                // HUE7用
                MultiBinding mb_ch7 = new MultiBinding();
                // Hue7's Content is input 0.
                Binding m_ch7 = new Binding("Content");
                m_ch7.Source = Hue7;
                m_ch7.Mode = BindingMode.OneWay;
                mb_ch7.Bindings.Add(m_ch7);
                // Hue7 is paired with BasisValueHue7.
                Binding m_ostd22 = new Binding("BasisValueHue7");
                m_ostd22.Source = m_panel;
                m_ostd22.Mode = BindingMode.OneWay;
                mb_ch7.Bindings.Add(m_ostd22);
                Binding m_ch7_c = new Binding("BasisCameraNo");
                m_ch7_c.Source = m_panel;
                m_ch7_c.Mode = BindingMode.OneWay;
                mb_ch7.Bindings.Add(m_ch7_c);
                mb_ch7.ConverterParameter = CameraNo;
                mb_ch7.Converter = new OverviewContentForegroundConverter();
                mb_ch7.Mode = BindingMode.OneWay;
                // Hue7's Foreground is now bound.
                BindingOperations.SetBinding(Hue7, Control.ForegroundProperty, mb_ch7);

                Binding b_ch7 = new Binding("Content");
                b_ch7.Source = Hue7;
                b_ch7.Mode = BindingMode.OneWay;

                // Hue7Value mirrors Hue7.Content.
                BindingOperations.SetBinding(this, Hue7ValueProperty, b_ch7);

                // SATURATION7用
                MultiBinding mb_cs7 = new MultiBinding();
                // Saturation7's Content is input 0.
                Binding m_cs7 = new Binding("Content");
                m_cs7.Source = Saturation7;
                m_cs7.Mode = BindingMode.OneWay;
                mb_cs7.Bindings.Add(m_cs7);
                // Saturation7 is paired with BasisValueSaturation7.
                Binding m_ostd23 = new Binding("BasisValueSaturation7");
                m_ostd23.Source = m_panel;
                m_ostd23.Mode = BindingMode.OneWay;
                mb_cs7.Bindings.Add(m_ostd23);
                Binding m_cs7_c = new Binding("BasisCameraNo");
                m_cs7_c.Source = m_panel;
                m_cs7_c.Mode = BindingMode.OneWay;
                mb_cs7.Bindings.Add(m_cs7_c);
                mb_cs7.ConverterParameter = CameraNo;
                mb_cs7.Converter = new OverviewContentForegroundConverter();
                mb_cs7.Mode = BindingMode.OneWay;
                // Saturation7's colour is driven by its converter.
                BindingOperations.SetBinding(Saturation7, Control.ForegroundProperty, mb_cs7);

                Binding b_cs7 = new Binding("Content");
                b_cs7.Source = Saturation7;
                b_cs7.Mode = BindingMode.OneWay;

                // Saturation7Value follows Saturation7.Content.
                BindingOperations.SetBinding(this, Saturation7ValueProperty, b_cs7);

                // HUE8用
                MultiBinding mb_ch8 = new MultiBinding();
                // Hue8's Content is input 0.
                Binding m_ch8 = new Binding("Content");
                m_ch8.Source = Hue8;
                m_ch8.Mode = BindingMode.OneWay;
                mb_ch8.Bindings.Add(m_ch8);
                // Hue8 is paired with BasisValueHue8.
                Binding m_ostd24 = new Binding("BasisValueHue8");
                m_ostd24.Source = m_panel;
                m_ostd24.Mode = BindingMode.OneWay;
                mb_ch8.Bindings.Add(m_ostd24);
                Binding m_ch8_c = new Binding("BasisCameraNo");
                m_ch8_c.Source = m_panel;
                m_ch8_c.Mode = BindingMode.OneWay;
                mb_ch8.Bindings.Add(m_ch8_c);
                mb_ch8.ConverterParameter = CameraNo;
                mb_ch8.Converter = new OverviewContentForegroundConverter();
                mb_ch8.Mode = BindingMode.OneWay;
                // Hue8's Foreground is bound from this point on.
                BindingOperations.SetBinding(Hue8, Control.ForegroundProperty, mb_ch8);

                Binding b_ch8 = new Binding("Content");
                b_ch8.Source = Hue8;
                b_ch8.Mode = BindingMode.OneWay;
                // Hue8Value mirrors Hue8.Content, like every other …Value property set in this
                // method.
                BindingOperations.SetBinding(this, Hue8ValueProperty, b_ch8);

                // SATURATION8用
                MultiBinding mb_cs8 = new MultiBinding();
                // Saturation8's Content is input 0.
                Binding m_cs8 = new Binding("Content");
                m_cs8.Source = Saturation8;
                m_cs8.Mode = BindingMode.OneWay;
                mb_cs8.Bindings.Add(m_cs8);
                // Saturation8 is paired with BasisValueSaturation8.
                Binding m_ostd25 = new Binding("BasisValueSaturation8");
                m_ostd25.Source = m_panel;
                m_ostd25.Mode = BindingMode.OneWay;
                mb_cs8.Bindings.Add(m_ostd25);
                Binding m_cs8_c = new Binding("BasisCameraNo");
                m_cs8_c.Source = m_panel;
                m_cs8_c.Mode = BindingMode.OneWay;
                mb_cs8.Bindings.Add(m_cs8_c);
                mb_cs8.ConverterParameter = CameraNo;
                mb_cs8.Converter = new OverviewContentForegroundConverter();
                mb_cs8.Mode = BindingMode.OneWay;
                // Saturation8's colour follows its converter.
                BindingOperations.SetBinding(Saturation8, Control.ForegroundProperty, mb_cs8);

                Binding b_cs8 = new Binding("Content");
                b_cs8.Source = Saturation8;
                b_cs8.Mode = BindingMode.OneWay;

                // Saturation8Value follows Saturation8.Content.
                BindingOperations.SetBinding(this, Saturation8ValueProperty, b_cs8);

                // HUE9用
                MultiBinding mb_ch9 = new MultiBinding();
                // Hue9 begins the second half of the numbered elements; the pattern is unchanged.
                Binding m_ch9 = new Binding("Content");
                m_ch9.Source = Hue9;
                m_ch9.Mode = BindingMode.OneWay;
                mb_ch9.Bindings.Add(m_ch9);
                // Hue9 is paired with BasisValueHue9.
                Binding m_ostd26 = new Binding("BasisValueHue9");
                m_ostd26.Source = m_panel;
                m_ostd26.Mode = BindingMode.OneWay;
                mb_ch9.Bindings.Add(m_ostd26);
                Binding m_ch9_c = new Binding("BasisCameraNo");
                m_ch9_c.Source = m_panel;
                m_ch9_c.Mode = BindingMode.OneWay;
                mb_ch9.Bindings.Add(m_ch9_c);
                mb_ch9.ConverterParameter = CameraNo;
                mb_ch9.Converter = new OverviewContentForegroundConverter();
                mb_ch9.Mode = BindingMode.OneWay;
                // Hue9's Foreground is now bound.
                BindingOperations.SetBinding(Hue9, Control.ForegroundProperty, mb_ch9);

                Binding b_ch9 = new Binding("Content");
                b_ch9.Source = Hue9;
                b_ch9.Mode = BindingMode.OneWay;

                // Hue9Value mirrors Hue9.Content.
                BindingOperations.SetBinding(this, Hue9ValueProperty, b_ch9);

                // SATURATION9用
                MultiBinding mb_cs9 = new MultiBinding();
                // Saturation9's Content is input 0.
                Binding m_cs9 = new Binding("Content");
                m_cs9.Source = Saturation9;
                m_cs9.Mode = BindingMode.OneWay;
                mb_cs9.Bindings.Add(m_cs9);
                // Saturation9 is paired with BasisValueSaturation9.
                Binding m_ostd27 = new Binding("BasisValueSaturation9");
                m_ostd27.Source = m_panel;
                m_ostd27.Mode = BindingMode.OneWay;
                mb_cs9.Bindings.Add(m_ostd27);
                Binding m_cs9_c = new Binding("BasisCameraNo");
                m_cs9_c.Source = m_panel;
                m_cs9_c.Mode = BindingMode.OneWay;
                mb_cs9.Bindings.Add(m_cs9_c);
                mb_cs9.ConverterParameter = CameraNo;
                mb_cs9.Converter = new OverviewContentForegroundConverter();
                mb_cs9.Mode = BindingMode.OneWay;
                // Saturation9's colour is driven by its converter.
                BindingOperations.SetBinding(Saturation9, Control.ForegroundProperty, mb_cs9);

                Binding b_cs9 = new Binding("Content");
                b_cs9.Source = Saturation9;
                b_cs9.Mode = BindingMode.OneWay;

                // Saturation9Value follows Saturation9.Content.
                BindingOperations.SetBinding(this, Saturation9ValueProperty, b_cs9);

                // HUE10用
                MultiBinding mb_ch10 = new MultiBinding();
                // Hue10's Content is input 0.
                Binding m_ch10 = new Binding("Content");
                m_ch10.Source = Hue10;
                m_ch10.Mode = BindingMode.OneWay;
                mb_ch10.Bindings.Add(m_ch10);
                // Hue10 is paired with BasisValueHue10.
                Binding m_ostd28 = new Binding("BasisValueHue10");
                m_ostd28.Source = m_panel;
                m_ostd28.Mode = BindingMode.OneWay;
                mb_ch10.Bindings.Add(m_ostd28);
                Binding m_ch10_c = new Binding("BasisCameraNo");
                m_ch10_c.Source = m_panel;
                m_ch10_c.Mode = BindingMode.OneWay;
                mb_ch10.Bindings.Add(m_ch10_c);
                mb_ch10.ConverterParameter = CameraNo;
                mb_ch10.Converter = new OverviewContentForegroundConverter();
                mb_ch10.Mode = BindingMode.OneWay;
                // Hue10's Foreground is bound from this point on.
                BindingOperations.SetBinding(Hue10, Control.ForegroundProperty, mb_ch10);

                Binding b_ch10 = new Binding("Content");
                b_ch10.Source = Hue10;
                b_ch10.Mode = BindingMode.OneWay;

                // Hue10Value mirrors Hue10.Content.
                BindingOperations.SetBinding(this, Hue10ValueProperty, b_ch10);

                // SATURATION10用
                MultiBinding mb_cs10 = new MultiBinding();
                // Saturation10's Content is input 0.
                Binding m_cs10 = new Binding("Content");
                m_cs10.Source = Saturation10;
                m_cs10.Mode = BindingMode.OneWay;
                mb_cs10.Bindings.Add(m_cs10);
                // Saturation10 is paired with BasisValueSaturation10.
                Binding m_ostd29 = new Binding("BasisValueSaturation10");
                m_ostd29.Source = m_panel;
                m_ostd29.Mode = BindingMode.OneWay;
                mb_cs10.Bindings.Add(m_ostd29);
                Binding m_cs10_c = new Binding("BasisCameraNo");
                m_cs10_c.Source = m_panel;
                m_cs10_c.Mode = BindingMode.OneWay;
                mb_cs10.Bindings.Add(m_cs10_c);
                mb_cs10.ConverterParameter = CameraNo;
                mb_cs10.Converter = new OverviewContentForegroundConverter();
                mb_cs10.Mode = BindingMode.OneWay;
                // Saturation10's colour follows its converter.
                BindingOperations.SetBinding(Saturation10, Control.ForegroundProperty, mb_cs10);

                Binding b_cs10 = new Binding("Content");
                b_cs10.Source = Saturation10;
                b_cs10.Mode = BindingMode.OneWay;

                // Saturation10Value follows Saturation10.Content.
                BindingOperations.SetBinding(this, Saturation10ValueProperty, b_cs10);

                // HUE11用
                MultiBinding mb_ch11 = new MultiBinding();
                // Hue11's Content is input 0.
                Binding m_ch11 = new Binding("Content");
                m_ch11.Source = Hue11;
                m_ch11.Mode = BindingMode.OneWay;
                mb_ch11.Bindings.Add(m_ch11);
                // Hue11 is paired with BasisValueHue11.
                Binding m_ostd30 = new Binding("BasisValueHue11");
                m_ostd30.Source = m_panel;
                m_ostd30.Mode = BindingMode.OneWay;
                mb_ch11.Bindings.Add(m_ostd30);
                Binding m_ch11_c = new Binding("BasisCameraNo");
                m_ch11_c.Source = m_panel;
                m_ch11_c.Mode = BindingMode.OneWay;
                mb_ch11.Bindings.Add(m_ch11_c);
                mb_ch11.ConverterParameter = CameraNo;
                mb_ch11.Converter = new OverviewContentForegroundConverter();
                mb_ch11.Mode = BindingMode.OneWay;
                // Hue11's Foreground is now bound.
                BindingOperations.SetBinding(Hue11, Control.ForegroundProperty, mb_ch11);

                Binding b_ch11 = new Binding("Content");
                b_ch11.Source = Hue11;
                b_ch11.Mode = BindingMode.OneWay;

                // Hue11Value mirrors Hue11.Content.
                BindingOperations.SetBinding(this, Hue11ValueProperty, b_ch11);

                // SATURATION11用
                MultiBinding mb_cs11 = new MultiBinding();
                // Saturation11's Content is input 0.
                Binding m_cs11 = new Binding("Content");
                m_cs11.Source = Saturation11;
                m_cs11.Mode = BindingMode.OneWay;
                mb_cs11.Bindings.Add(m_cs11);
                // Saturation11 is paired with BasisValueSaturation11.
                Binding m_ostd31 = new Binding("BasisValueSaturation11");
                m_ostd31.Source = m_panel;
                m_ostd31.Mode = BindingMode.OneWay;
                mb_cs11.Bindings.Add(m_ostd31);
                Binding m_cs11_c = new Binding("BasisCameraNo");
                m_cs11_c.Source = m_panel;
                m_cs11_c.Mode = BindingMode.OneWay;
                mb_cs11.Bindings.Add(m_cs11_c);
                mb_cs11.ConverterParameter = CameraNo;
                mb_cs11.Converter = new OverviewContentForegroundConverter();
                mb_cs11.Mode = BindingMode.OneWay;
                // Saturation11's colour is driven by its converter.
                BindingOperations.SetBinding(Saturation11, Control.ForegroundProperty, mb_cs11);

                Binding b_cs11 = new Binding("Content");
                b_cs11.Source = Saturation11;
                b_cs11.Mode = BindingMode.OneWay;

                // Saturation11Value follows Saturation11.Content.
                BindingOperations.SetBinding(this, Saturation11ValueProperty, b_cs11);

                // HUE12用
                MultiBinding mb_ch12 = new MultiBinding();
                // Hue12's Content is input 0.
                Binding m_ch12 = new Binding("Content");
                m_ch12.Source = Hue12;
                m_ch12.Mode = BindingMode.OneWay;
                mb_ch12.Bindings.Add(m_ch12);
                // Hue12 is paired with BasisValueHue12.
                Binding m_ostd32 = new Binding("BasisValueHue12");
                m_ostd32.Source = m_panel;
                m_ostd32.Mode = BindingMode.OneWay;
                mb_ch12.Bindings.Add(m_ostd32);
                Binding m_ch12_c = new Binding("BasisCameraNo");
                m_ch12_c.Source = m_panel;
                m_ch12_c.Mode = BindingMode.OneWay;
                mb_ch12.Bindings.Add(m_ch12_c);
                mb_ch12.ConverterParameter = CameraNo;
                mb_ch12.Converter = new OverviewContentForegroundConverter();
                mb_ch12.Mode = BindingMode.OneWay;
                // Hue12's Foreground is bound from this point on.
                BindingOperations.SetBinding(Hue12, Control.ForegroundProperty, mb_ch12);

                Binding b_ch12 = new Binding("Content");
                b_ch12.Source = Hue12;
                b_ch12.Mode = BindingMode.OneWay;

                // Hue12Value mirrors Hue12.Content.
                BindingOperations.SetBinding(this, Hue12ValueProperty, b_ch12);

                // SATURATION12用
                MultiBinding mb_cs12 = new MultiBinding();
                // Saturation12's Content is input 0.
                Binding m_cs12 = new Binding("Content");
                m_cs12.Source = Saturation12;
                m_cs12.Mode = BindingMode.OneWay;
                mb_cs12.Bindings.Add(m_cs12);
                // Saturation12 is paired with BasisValueSaturation12.
                Binding m_ostd33 = new Binding("BasisValueSaturation12");
                m_ostd33.Source = m_panel;
                m_ostd33.Mode = BindingMode.OneWay;
                mb_cs12.Bindings.Add(m_ostd33);
                Binding m_cs12_c = new Binding("BasisCameraNo");
                m_cs12_c.Source = m_panel;
                m_cs12_c.Mode = BindingMode.OneWay;
                mb_cs12.Bindings.Add(m_cs12_c);
                mb_cs12.ConverterParameter = CameraNo;
                mb_cs12.Converter = new OverviewContentForegroundConverter();
                mb_cs12.Mode = BindingMode.OneWay;
                // Saturation12's colour follows its converter.
                BindingOperations.SetBinding(Saturation12, Control.ForegroundProperty, mb_cs12);

                Binding b_cs12 = new Binding("Content");
                b_cs12.Source = Saturation12;
                b_cs12.Mode = BindingMode.OneWay;

                // Saturation12Value follows Saturation12.Content.
                BindingOperations.SetBinding(this, Saturation12ValueProperty, b_cs12);

                // HUE13用
                MultiBinding mb_ch13 = new MultiBinding();
                // Hue13's Content is input 0.
                Binding m_ch13 = new Binding("Content");
                m_ch13.Source = Hue13;
                m_ch13.Mode = BindingMode.OneWay;
                mb_ch13.Bindings.Add(m_ch13);
                // Hue13 is paired with BasisValueHue13.
                Binding m_ostd34 = new Binding("BasisValueHue13");
                m_ostd34.Source = m_panel;
                m_ostd34.Mode = BindingMode.OneWay;
                mb_ch13.Bindings.Add(m_ostd34);
                Binding m_ch13_c = new Binding("BasisCameraNo");
                m_ch13_c.Source = m_panel;
                m_ch13_c.Mode = BindingMode.OneWay;
                mb_ch13.Bindings.Add(m_ch13_c);
                mb_ch13.ConverterParameter = CameraNo;
                mb_ch13.Converter = new OverviewContentForegroundConverter();
                mb_ch13.Mode = BindingMode.OneWay;
                // Hue13's Foreground is now bound.
                BindingOperations.SetBinding(Hue13, Control.ForegroundProperty, mb_ch13);

                Binding b_ch13 = new Binding("Content");
                b_ch13.Source = Hue13;
                b_ch13.Mode = BindingMode.OneWay;

                // Hue13Value mirrors Hue13.Content.
                BindingOperations.SetBinding(this, Hue13ValueProperty, b_ch13);

                // SATURATION13用
                MultiBinding mb_cs13 = new MultiBinding();
                // Saturation13's Content is input 0.
                Binding m_cs13 = new Binding("Content");
                m_cs13.Source = Saturation13;
                m_cs13.Mode = BindingMode.OneWay;
                mb_cs13.Bindings.Add(m_cs13);
                // Saturation13 is paired with BasisValueSaturation13.
                Binding m_ostd35 = new Binding("BasisValueSaturation13");
                m_ostd35.Source = m_panel;
                m_ostd35.Mode = BindingMode.OneWay;
                mb_cs13.Bindings.Add(m_ostd35);
                Binding m_cs13_c = new Binding("BasisCameraNo");
                m_cs13_c.Source = m_panel;
                m_cs13_c.Mode = BindingMode.OneWay;
                mb_cs13.Bindings.Add(m_cs13_c);
                mb_cs13.ConverterParameter = CameraNo;
                mb_cs13.Converter = new OverviewContentForegroundConverter();
                mb_cs13.Mode = BindingMode.OneWay;
                // Saturation13's colour is driven by its converter.
                BindingOperations.SetBinding(Saturation13, Control.ForegroundProperty, mb_cs13);

                Binding b_cs13 = new Binding("Content");
                b_cs13.Source = Saturation13;
                b_cs13.Mode = BindingMode.OneWay;

                // Saturation13Value follows Saturation13.Content.
                BindingOperations.SetBinding(this, Saturation13ValueProperty, b_cs13);

                // HUE14用
                MultiBinding mb_ch14 = new MultiBinding();
                // Hue14's Content is input 0.
                Binding m_ch14 = new Binding("Content");
                m_ch14.Source = Hue14;
                m_ch14.Mode = BindingMode.OneWay;
                mb_ch14.Bindings.Add(m_ch14);
                // Hue14 is paired with BasisValueHue14.
                Binding m_ostd36 = new Binding("BasisValueHue14");
                m_ostd36.Source = m_panel;
                m_ostd36.Mode = BindingMode.OneWay;
                mb_ch14.Bindings.Add(m_ostd36);
                Binding m_ch14_c = new Binding("BasisCameraNo");
                m_ch14_c.Source = m_panel;
                m_ch14_c.Mode = BindingMode.OneWay;
                mb_ch14.Bindings.Add(m_ch14_c);
                mb_ch14.ConverterParameter = CameraNo;
                mb_ch14.Converter = new OverviewContentForegroundConverter();
                mb_ch14.Mode = BindingMode.OneWay;
                // Hue14's Foreground is bound from this point on.
                BindingOperations.SetBinding(Hue14, Control.ForegroundProperty, mb_ch14);

                Binding b_ch14 = new Binding("Content");
                b_ch14.Source = Hue14;
                b_ch14.Mode = BindingMode.OneWay;

                // Hue14Value mirrors Hue14.Content.
                BindingOperations.SetBinding(this, Hue14ValueProperty, b_ch14);

                // SATURATION14用
                MultiBinding mb_cs14 = new MultiBinding();
                // Saturation14's Content is input 0.
                Binding m_cs14 = new Binding("Content");
                m_cs14.Source = Saturation14;
                m_cs14.Mode = BindingMode.OneWay;
                mb_cs14.Bindings.Add(m_cs14);
                // Saturation14 is paired with BasisValueSaturation14.
                Binding m_ostd37 = new Binding("BasisValueSaturation14");
                m_ostd37.Source = m_panel;
                m_ostd37.Mode = BindingMode.OneWay;
                mb_cs14.Bindings.Add(m_ostd37);
                Binding m_cs14_c = new Binding("BasisCameraNo");
                m_cs14_c.Source = m_panel;
                m_cs14_c.Mode = BindingMode.OneWay;
                mb_cs14.Bindings.Add(m_cs14_c);
                mb_cs14.ConverterParameter = CameraNo;
                mb_cs14.Converter = new OverviewContentForegroundConverter();
                mb_cs14.Mode = BindingMode.OneWay;
                // Saturation14's colour follows its converter.
                BindingOperations.SetBinding(Saturation14, Control.ForegroundProperty, mb_cs14);

                Binding b_cs14 = new Binding("Content");
                b_cs14.Source = Saturation14;
                b_cs14.Mode = BindingMode.OneWay;

                // Saturation14Value follows Saturation14.Content.
                BindingOperations.SetBinding(this, Saturation14ValueProperty, b_cs14);

                // HUE15用
                MultiBinding mb_ch15 = new MultiBinding();
                // Hue15's Content is input 0.
                Binding m_ch15 = new Binding("Content");
                m_ch15.Source = Hue15;
                m_ch15.Mode = BindingMode.OneWay;
                mb_ch15.Bindings.Add(m_ch15);
                // Hue15 is paired with BasisValueHue15.
                Binding m_ostd38 = new Binding("BasisValueHue15");
                m_ostd38.Source = m_panel;
                m_ostd38.Mode = BindingMode.OneWay;
                mb_ch15.Bindings.Add(m_ostd38);
                Binding m_ch15_c = new Binding("BasisCameraNo");
                m_ch15_c.Source = m_panel;
                m_ch15_c.Mode = BindingMode.OneWay;
                mb_ch15.Bindings.Add(m_ch15_c);
                mb_ch15.ConverterParameter = CameraNo;
                mb_ch15.Converter = new OverviewContentForegroundConverter();
                mb_ch15.Mode = BindingMode.OneWay;
                // Hue15's Foreground is now bound.
                BindingOperations.SetBinding(Hue15, Control.ForegroundProperty, mb_ch15);

                Binding b_ch15 = new Binding("Content");
                b_ch15.Source = Hue15;
                b_ch15.Mode = BindingMode.OneWay;

                // Hue15Value mirrors Hue15.Content.
                BindingOperations.SetBinding(this, Hue15ValueProperty, b_ch15);

                // SATURATION15用
                MultiBinding mb_cs15 = new MultiBinding();
                // Saturation15's Content is input 0.
                Binding m_cs15 = new Binding("Content");
                m_cs15.Source = Saturation15;
                m_cs15.Mode = BindingMode.OneWay;
                mb_cs15.Bindings.Add(m_cs15);
                // Saturation15 is paired with BasisValueSaturation15.
                Binding m_ostd39 = new Binding("BasisValueSaturation15");
                m_ostd39.Source = m_panel;
                m_ostd39.Mode = BindingMode.OneWay;
                mb_cs15.Bindings.Add(m_ostd39);
                Binding m_cs15_c = new Binding("BasisCameraNo");
                m_cs15_c.Source = m_panel;
                m_cs15_c.Mode = BindingMode.OneWay;
                mb_cs15.Bindings.Add(m_cs15_c);
                mb_cs15.ConverterParameter = CameraNo;
                mb_cs15.Converter = new OverviewContentForegroundConverter();
                mb_cs15.Mode = BindingMode.OneWay;
                // Saturation15's colour is driven by its converter.
                BindingOperations.SetBinding(Saturation15, Control.ForegroundProperty, mb_cs15);

                Binding b_cs15 = new Binding("Content");
                b_cs15.Source = Saturation15;
                b_cs15.Mode = BindingMode.OneWay;

                // Saturation15Value follows Saturation15.Content.
                BindingOperations.SetBinding(this, Saturation15ValueProperty, b_cs15);

                // HUE16用
                MultiBinding mb_ch16 = new MultiBinding();
                // Hue16 is the last hue element; its Content is input 0.
                Binding m_ch16 = new Binding("Content");
                m_ch16.Source = Hue16;
                m_ch16.Mode = BindingMode.OneWay;
                mb_ch16.Bindings.Add(m_ch16);
                // Hue16 is paired with BasisValueHue16.
                Binding m_ostd40 = new Binding("BasisValueHue16");
                m_ostd40.Source = m_panel;
                m_ostd40.Mode = BindingMode.OneWay;
                mb_ch16.Bindings.Add(m_ostd40);
                Binding m_ch16_c = new Binding("BasisCameraNo");
                m_ch16_c.Source = m_panel;
                m_ch16_c.Mode = BindingMode.OneWay;
                mb_ch16.Bindings.Add(m_ch16_c);
                mb_ch16.ConverterParameter = CameraNo;
                mb_ch16.Converter = new OverviewContentForegroundConverter();
                mb_ch16.Mode = BindingMode.OneWay;
                // Hue16's Foreground is bound from this point on.
                BindingOperations.SetBinding(Hue16, Control.ForegroundProperty, mb_ch16);

                Binding b_ch16 = new Binding("Content");
                b_ch16.Source = Hue16;
                b_ch16.Mode = BindingMode.OneWay;

                // Hue16Value mirrors Hue16.Content.
                BindingOperations.SetBinding(this, Hue16ValueProperty, b_ch16);

                // SATURATION16用
                MultiBinding mb_cs16 = new MultiBinding();
                // Saturation16 is the last numbered element; its Content is input 0.
                Binding m_cs16 = new Binding("Content");
                m_cs16.Source = Saturation16;
                m_cs16.Mode = BindingMode.OneWay;
                mb_cs16.Bindings.Add(m_cs16);
                // Saturation16 is paired with BasisValueSaturation16. This is the 42nd basis
                // binding, counting from 0 for Matrix, and AdaptiveMatrix follows as the 43rd.
                Binding m_ostd41 = new Binding("BasisValueSaturation16");
                m_ostd41.Source = m_panel;
                m_ostd41.Mode = BindingMode.OneWay;
                mb_cs16.Bindings.Add(m_ostd41);
                Binding m_cs16_c = new Binding("BasisCameraNo");
                m_cs16_c.Source = m_panel;
                m_cs16_c.Mode = BindingMode.OneWay;
                mb_cs16.Bindings.Add(m_cs16_c);
                mb_cs16.ConverterParameter = CameraNo;
                mb_cs16.Converter = new OverviewContentForegroundConverter();
                mb_cs16.Mode = BindingMode.OneWay;
                // Saturation16's colour follows its converter.
                BindingOperations.SetBinding(Saturation16, Control.ForegroundProperty, mb_cs16);

                Binding b_cs16 = new Binding("Content");
                b_cs16.Source = Saturation16;
                b_cs16.Mode = BindingMode.OneWay;

                // Saturation16Value follows Saturation16.Content.
                BindingOperations.SetBinding(this, Saturation16ValueProperty, b_cs16);

                // アダプティブマトリックス用
                MultiBinding mb_cam = new MultiBinding();
                // AdaptiveMatrix is the final element and the 44th foreground MultiBinding; its
                // Content is input 0.
                Binding m_cam = new Binding("Content");
                m_cam.Source = AdaptiveMatrix;
                m_cam.Mode = BindingMode.OneWay;
                mb_cam.Bindings.Add(m_cam);
                // AdaptiveMatrix is paired with BasisValueAdaptiveMatrix.
                Binding m_ostd42 = new Binding("BasisValueAdaptiveMatrix");
                m_ostd42.Source = m_panel;
                m_ostd42.Mode = BindingMode.OneWay;
                mb_cam.Bindings.Add(m_ostd42);
                Binding m_cam_c = new Binding("BasisCameraNo");
                m_cam_c.Source = m_panel;
                m_cam_c.Mode = BindingMode.OneWay;
                mb_cam.Bindings.Add(m_cam_c);
                // The same CameraNo value is fixed as the parameter here too. Every element is
                // therefore coloured against the camera number that was current during this one
                // call.
                mb_cam.ConverterParameter = CameraNo;
                mb_cam.Converter = new OverviewContentForegroundConverter();
                mb_cam.Mode = BindingMode.OneWay;
                // AdaptiveMatrix's Foreground is bound from this point on.
                BindingOperations.SetBinding(AdaptiveMatrix, Control.ForegroundProperty, mb_cam);

                Binding b_cam = new Binding("Content");
                b_cam.Source = AdaptiveMatrix;
                b_cam.Mode = BindingMode.OneWay;

                // AdaptiveMatrixValue mirrors AdaptiveMatrix.Content. This completes the set of
                // one-way mirrors from the displayed elements into the control.
                BindingOperations.SetBinding(this, AdaptiveMatrixValueProperty, b_cam);

                // SetBindingToData runs only after every binding above is in place, and only on
                // the first pass that reaches this point, because it sits inside the guard.
                SetBindingToData();
                // The flag is set last, so the guard at the top closes only after every binding
                // and SetBindingToData have completed without throwing. From then on Initialize
                // returns immediately and ignores its arguments.
                IsInitializedControl = true;
            }
        }

        #endregion
    }
}
