/*
 * Binds 44 ContentControls of the matrix overview to one camera's value object, so each control's
 * Content shows a converted field of that object. SetBindingToData works in two phases. First it
 * strips any existing binding from each control's Content. Then, only when m_cameraNo is not
 * negative and m_cna is set, it builds a fresh one-way Binding for each control, whose Source is
 * the element of m_cna.CnaValueArray at m_cameraNo. Because that element is read only while the
 * bindings are built, the method must run again whenever m_cameraNo, m_cna or that array element
 * changes.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;

using Telririx.Common.OverviewIF;
using Telririx.Common.MsuConverter;


namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewMatrixControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewMatrixControl : UserControl, IOverviewCtrl
    {
        #region メソッド
        /// <summary>
        /// [データ]をアイテムにバインドさせます
        /// </summary>
        private void SetBindingToData()
        {
            // The clear phase runs before the guard and is not conditional, so it always executes.
            // Without it, a call made while m_cameraNo is negative or m_cna is null would leave
            // every control still bound to the camera chosen on an earlier call. With it, such a
            // call leaves all 44 controls unbound. The IsDataBound test limits each ClearBinding
            // to a Content property that currently holds a binding. On the first call, before any
            // binding exists, every test is false and nothing is cleared.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Matrix, ContentControl.ContentProperty))
            {
                // After this call the Matrix control's Content no longer follows any source until
                // the bind phase below attaches a new binding to it.
                System.Windows.Data.BindingOperations.ClearBinding(this.Matrix, ContentControl.ContentProperty);
            }
            // PresetMatrix is cleared here. In the bind phase it is paired with the
            // "MatrixPresetMatrixOn" path, one of the on/off fields.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.PresetMatrix, ContentControl.ContentProperty))
            {
                // Each control is cleared independently. If one control was never bound, its test
                // is false and the remaining controls are still processed.
                System.Windows.Data.BindingOperations.ClearBinding(this.PresetMatrix, ContentControl.ContentProperty);
            }
            // PresetMatrixType is cleared on its own and must not be confused with PresetMatrix
            // above. In the bind phase it reads "MatrixPresetMatrix" through a different converter
            // than the on/off controls use.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.PresetMatrixType, ContentControl.ContentProperty))
            {
                // Once cleared, PresetMatrixType stays unbound unless the guard below lets the
                // bind phase run.
                System.Windows.Data.BindingOperations.ClearBinding(this.PresetMatrixType, ContentControl.ContentProperty);
            }
            // UserMatrix is the last of the four head-of-panel controls to be cleared. The same
            // four are bound first, in the same order, in the bind phase.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.UserMatrix, ContentControl.ContentProperty))
            {
                // Clearing UserMatrix here guarantees it cannot keep a binding from a previous
                // camera if the guard below is false.
                System.Windows.Data.BindingOperations.ClearBinding(this.UserMatrix, ContentControl.ContentProperty);
            }

            // The next six checks cover the cross-term controls RG, GB, BR, RB, GR and BG. Each
            // control name matches its binding path with a "Matrix" prefix; for example, RG is
            // later bound to "MatrixRG".
            if (System.Windows.Data.BindingOperations.IsDataBound(this.RG, ContentControl.ContentProperty))
            {
                // RG is unbound from this point until the bind phase runs, if it runs at all.
                System.Windows.Data.BindingOperations.ClearBinding(this.RG, ContentControl.ContentProperty);
            }
            // GB, like every control in this group, is cleared before any new binding is created,
            // so no control ever holds two bindings at once.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.GB, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.GB, ContentControl.ContentProperty);
            }
            // BR and RB are distinct controls bound to distinct paths ("MatrixBR" and "MatrixRB").
            // Swapping either name here or below would show one value in the other's place.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.BR, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.BR, ContentControl.ContentProperty);
            }
            // RB is the fourth of the six cross-term controls cleared in this run of checks.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.RB, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.RB, ContentControl.ContentProperty);
            }
            // GR pairs with "MatrixGR" in the bind phase.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.GR, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.GR, ContentControl.ContentProperty);
            }
            // BG is the last cross-term control. Once it is cleared, all six are free for the bind
            // phase.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.BG, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.BG, ContentControl.ContentProperty);
            }

            // MultiMatrix stands alone between the cross-term group and the sixteen Hue/Saturation
            // pairs. It is bound to "MatrixMltMatrixOn", so the control name and the path spelling
            // differ.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.MultiMatrix, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.MultiMatrix, ContentControl.ContentProperty);
            }

            // The next 32 checks clear the Hue1 to Hue16 and Saturation1 to Saturation16 controls,
            // alternating Hue n then Saturation n for each n from 1 to 16. The bind phase repeats
            // that same interleaved order.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Hue1, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Hue1, ContentControl.ContentProperty);
            }
            // Each Saturation n is cleared right after its Hue n partner, keeping the pairs
            // together. A new pair added at a seventeenth index would need both a clear step and a
            // bind step.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Saturation1, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Saturation1, ContentControl.ContentProperty);
            }
            // Pair 2 uses the same pattern as pair 1.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Hue2, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Hue2, ContentControl.ContentProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Saturation2, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Saturation2, ContentControl.ContentProperty);
            }
            // Pair 3 is cleared here. Every Hue/Saturation control is later given the same
            // converter class, so only the path string tells the pairs apart.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Hue3, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Hue3, ContentControl.ContentProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Saturation3, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Saturation3, ContentControl.ContentProperty);
            }
            // Pair 4 closes the first group of four pairs in the clear phase.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Hue4, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Hue4, ContentControl.ContentProperty);
            }
            // Saturation4 is cleared unconditionally like every other control, whatever m_cameraNo
            // holds.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Saturation4, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Saturation4, ContentControl.ContentProperty);
            }

            // Pairs 5 to 8 follow the same interleaved Hue-then-Saturation order.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Hue5, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Hue5, ContentControl.ContentProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Saturation5, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Saturation5, ContentControl.ContentProperty);
            }
            // Hue6 and Saturation6 are cleared as a pair, just like the pairs before them.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Hue6, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Hue6, ContentControl.ContentProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Saturation6, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Saturation6, ContentControl.ContentProperty);
            }
            // Pair 7 follows.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Hue7, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Hue7, ContentControl.ContentProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Saturation7, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Saturation7, ContentControl.ContentProperty);
            }
            // Pair 8 ends the second group of four.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Hue8, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Hue8, ContentControl.ContentProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Saturation8, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Saturation8, ContentControl.ContentProperty);
            }

            // Pairs 9 to 16 complete the 32 Hue/Saturation controls. Their paths put the two-digit
            // index between "Matrix" and the field name, so Hue10 later reads "Matrix10Hue".
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Hue9, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Hue9, ContentControl.ContentProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Saturation9, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Saturation9, ContentControl.ContentProperty);
            }
            // Hue10 and Saturation10 are the first two-digit pair. Their control names end in the
            // index, while their paths carry it in the middle.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Hue10, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Hue10, ContentControl.ContentProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Saturation10, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Saturation10, ContentControl.ContentProperty);
            }
            // Pair 11 is cleared here.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Hue11, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Hue11, ContentControl.ContentProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Saturation11, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Saturation11, ContentControl.ContentProperty);
            }
            // Pair 12 is cleared here.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Hue12, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Hue12, ContentControl.ContentProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Saturation12, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Saturation12, ContentControl.ContentProperty);
            }
            // Pair 13 starts the last group of four.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Hue13, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Hue13, ContentControl.ContentProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Saturation13, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Saturation13, ContentControl.ContentProperty);
            }
            // Pair 14 is cleared here.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Hue14, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Hue14, ContentControl.ContentProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Saturation14, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Saturation14, ContentControl.ContentProperty);
            }
            // Pair 15 is cleared here.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Hue15, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Hue15, ContentControl.ContentProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Saturation15, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Saturation15, ContentControl.ContentProperty);
            }
            // Pair 16 is the highest index. Saturation16 is the last Hue/Saturation control
            // cleared.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Hue16, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Hue16, ContentControl.ContentProperty);
            }
            if (System.Windows.Data.BindingOperations.IsDataBound(this.Saturation16, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.Saturation16, ContentControl.ContentProperty);
            }
            // AdaptiveMatrix is the final control handled by the clear phase, matching its place
            // as the final binding below. The set of 44 controls cleared here is exactly the set
            // bound below. A control added to only one phase would either keep a stale binding or
            // never show data.
            if (System.Windows.Data.BindingOperations.IsDataBound(this.AdaptiveMatrix, ContentControl.ContentProperty))
            {
                System.Windows.Data.BindingOperations.ClearBinding(this.AdaptiveMatrix, ContentControl.ContentProperty);
            }

            //---CNA
            if ((0 <= this.m_cameraNo) && (m_cna != null))
            {
                //マトリクスON/OFF
                System.Windows.Data.Binding bindingMatrixMatrixOn = new System.Windows.Data.Binding("MatrixMatrixOn");
                // Source is set to the object found at CnaValueArray[m_cameraNo] at this moment,
                // not to a path through m_cna. If that array slot or m_cameraNo later changes,
                // this binding keeps pointing at the old object until SetBindingToData runs again.
                // For example, with m_cameraNo equal to 2, all 44 bindings read from element 2.
                bindingMatrixMatrixOn.Source = m_cna.CnaValueArray[this.m_cameraNo];
                // In OneWay mode, values flow only from the source object to Matrix.Content;
                // nothing typed into the control is written back. A later change reaches the
                // screen only when the source object raises a property-change notification for
                // "MatrixMatrixOn".
                bindingMatrixMatrixOn.Mode = BindingMode.OneWay;
                // Each binding gets its own new converter instance, so no converter object is
                // shared between controls.
                bindingMatrixMatrixOn.Converter = new CnaBoolValueToStringConverter();
                // SetBinding attaches the binding and immediately evaluates "MatrixMatrixOn" on
                // the source. If the path name does not exist on the source's type, WPF reports a
                // binding error rather than throwing, and the Content stays without a value.
                System.Windows.Data.BindingOperations.SetBinding(this.Matrix, ContentControl.ContentProperty, bindingMatrixMatrixOn);
                //Preset Matrix ON/OFF
                System.Windows.Data.Binding bindingMatrixPresetMatrixOn = new System.Windows.Data.Binding("MatrixPresetMatrixOn");
                // The preset-on binding reads from the same array element as the first binding.
                // Every Source in this block uses the same m_cameraNo index, so all controls
                // always describe one camera.
                bindingMatrixPresetMatrixOn.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixPresetMatrixOn.Mode = BindingMode.OneWay;
                // PresetMatrix shares CnaBoolValueToStringConverter with Matrix, UserMatrix,
                // MultiMatrix and AdaptiveMatrix. These five are the only bindings in this method
                // that use that converter.
                bindingMatrixPresetMatrixOn.Converter = new CnaBoolValueToStringConverter();
                // This binding attaches to the PresetMatrix control, distinct from
                // PresetMatrixType, which the next binding targets.
                System.Windows.Data.BindingOperations.SetBinding(this.PresetMatrix, ContentControl.ContentProperty, bindingMatrixPresetMatrixOn);
                //Preset Matrixの種類
                System.Windows.Data.Binding bindingMatrixPresetMatrix = new System.Windows.Data.Binding("MatrixPresetMatrix");
                // PresetMatrixType reads "MatrixPresetMatrix", the one path here without an "On"
                // suffix among the head-of-panel fields.
                bindingMatrixPresetMatrix.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixPresetMatrix.Mode = BindingMode.OneWay;
                // ByteToPresetMatrixConverter is used only for this binding. Every other control
                // in this method uses either the bool converter or the short converter.
                bindingMatrixPresetMatrix.Converter = new ByteToPresetMatrixConverter();
                // PresetMatrixType is the only control whose Content is produced by
                // ByteToPresetMatrixConverter.
                System.Windows.Data.BindingOperations.SetBinding(this.PresetMatrixType, ContentControl.ContentProperty, bindingMatrixPresetMatrix);
                //User Matrix ON/OFF
                System.Windows.Data.Binding bindingMatrixUserMatrixOn = new System.Windows.Data.Binding("MatrixUserMatrixOn");
                // User-matrix on/off reads from the same camera element as the preset fields.
                bindingMatrixUserMatrixOn.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixUserMatrixOn.Mode = BindingMode.OneWay;
                // UserMatrix's on/off value passes through the same bool converter as Matrix and
                // PresetMatrix.
                bindingMatrixUserMatrixOn.Converter = new CnaBoolValueToStringConverter();
                // With this call, the four head-of-panel controls are bound in the same order in
                // which they were cleared.
                System.Windows.Data.BindingOperations.SetBinding(this.UserMatrix, ContentControl.ContentProperty, bindingMatrixUserMatrixOn);

                //R-G
                System.Windows.Data.Binding bindingMatrixRG = new System.Windows.Data.Binding("MatrixRG");
                // The six cross-term bindings that start here each read a path of the form
                // "Matrix" plus the control name, from the same camera element.
                bindingMatrixRG.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixRG.Mode = BindingMode.OneWay;
                // ShortToNormalPaintDataConverter is shared by the six cross-term controls and all
                // 32 Hue/Saturation controls, 38 bindings in total. Replacing it here changes only
                // RG's display, since each binding has its own instance.
                bindingMatrixRG.Converter = new ShortToNormalPaintDataConverter();
                // RG.Content now follows "MatrixRG" one way.
                System.Windows.Data.BindingOperations.SetBinding(this.RG, ContentControl.ContentProperty, bindingMatrixRG);
                //G-B
                System.Windows.Data.Binding bindingMatrixGB = new System.Windows.Data.Binding("MatrixGB");
                // G-B reads "MatrixGB" from the same element.
                bindingMatrixGB.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixGB.Mode = BindingMode.OneWay;
                bindingMatrixGB.Converter = new ShortToNormalPaintDataConverter();
                // GB is bound to "MatrixGB".
                System.Windows.Data.BindingOperations.SetBinding(this.GB, ContentControl.ContentProperty, bindingMatrixGB);
                //B-R
                System.Windows.Data.Binding bindingMatrixBR = new System.Windows.Data.Binding("MatrixBR");
                // B-R reads "MatrixBR".
                bindingMatrixBR.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixBR.Mode = BindingMode.OneWay;
                bindingMatrixBR.Converter = new ShortToNormalPaintDataConverter();
                // BR is bound; its mirror term RB follows next, from a separate path.
                System.Windows.Data.BindingOperations.SetBinding(this.BR, ContentControl.ContentProperty, bindingMatrixBR);
                //R-B
                System.Windows.Data.Binding bindingMatrixRB = new System.Windows.Data.Binding("MatrixRB");
                // R-B reads "MatrixRB", kept apart from "MatrixBR" above.
                bindingMatrixRB.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixRB.Mode = BindingMode.OneWay;
                bindingMatrixRB.Converter = new ShortToNormalPaintDataConverter();
                // RB is bound to "MatrixRB".
                System.Windows.Data.BindingOperations.SetBinding(this.RB, ContentControl.ContentProperty, bindingMatrixRB);
                //G-R
                System.Windows.Data.Binding bindingMatrixGR = new System.Windows.Data.Binding("MatrixGR");
                // G-R reads "MatrixGR".
                bindingMatrixGR.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixGR.Mode = BindingMode.OneWay;
                bindingMatrixGR.Converter = new ShortToNormalPaintDataConverter();
                // GR is bound to "MatrixGR".
                System.Windows.Data.BindingOperations.SetBinding(this.GR, ContentControl.ContentProperty, bindingMatrixGR);
                //B-G
                System.Windows.Data.Binding bindingMatrixBG = new System.Windows.Data.Binding("MatrixBG");
                // B-G, the sixth cross term, reads "MatrixBG".
                bindingMatrixBG.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixBG.Mode = BindingMode.OneWay;
                bindingMatrixBG.Converter = new ShortToNormalPaintDataConverter();
                // BG is bound, completing the cross-term group.
                System.Windows.Data.BindingOperations.SetBinding(this.BG, ContentControl.ContentProperty, bindingMatrixBG);

                //MULTI MATRIX ON/OFF
                System.Windows.Data.Binding bindingMatrixMltMatrixOn = new System.Windows.Data.Binding("MatrixMltMatrixOn");
                // The multi-matrix on/off flag is read through the property named
                // "MatrixMltMatrixOn". That name is spelled differently from the MultiMatrix
                // control, so a rename on either side must keep this string in step.
                bindingMatrixMltMatrixOn.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixMltMatrixOn.Mode = BindingMode.OneWay;
                // MultiMatrix is the fourth of the five on/off controls using the bool converter.
                bindingMatrixMltMatrixOn.Converter = new CnaBoolValueToStringConverter();
                // MultiMatrix is bound here, before the sixteen Hue/Saturation pairs.
                System.Windows.Data.BindingOperations.SetBinding(this.MultiMatrix, ContentControl.ContentProperty, bindingMatrixMltMatrixOn);

                //Hue 1
                System.Windows.Data.Binding bindingMatrixHue1 = new System.Windows.Data.Binding("Matrix1Hue");
                // From here on, each Hue n reads "Matrix{n}Hue" and each Saturation n reads
                // "Matrix{n}Saturation" from the same camera element. For example, Saturation7
                // reads "Matrix7Saturation".
                bindingMatrixHue1.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixHue1.Mode = BindingMode.OneWay;
                // Hue and saturation values share the same converter class as the cross terms.
                bindingMatrixHue1.Converter = new ShortToNormalPaintDataConverter();
                // Hue1 is the first of the 32 Hue/Saturation bindings.
                System.Windows.Data.BindingOperations.SetBinding(this.Hue1, ContentControl.ContentProperty, bindingMatrixHue1);
                //Saturation 1
                System.Windows.Data.Binding bindingMatrixSaturation1 = new System.Windows.Data.Binding("Matrix1Saturation");
                // Saturation1 reads from the same element as its Hue1 partner, so both halves of a
                // pair always describe one camera.
                bindingMatrixSaturation1.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixSaturation1.Mode = BindingMode.OneWay;
                bindingMatrixSaturation1.Converter = new ShortToNormalPaintDataConverter();
                // Pair 1 is complete.
                System.Windows.Data.BindingOperations.SetBinding(this.Saturation1, ContentControl.ContentProperty, bindingMatrixSaturation1);
                //Hue 2
                System.Windows.Data.Binding bindingMatrixHue2 = new System.Windows.Data.Binding("Matrix2Hue");
                // Pair 2 is built the same way as pair 1.
                bindingMatrixHue2.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixHue2.Mode = BindingMode.OneWay;
                bindingMatrixHue2.Converter = new ShortToNormalPaintDataConverter();
                // Hue2 is bound to "Matrix2Hue".
                System.Windows.Data.BindingOperations.SetBinding(this.Hue2, ContentControl.ContentProperty, bindingMatrixHue2);
                //Saturation 2
                System.Windows.Data.Binding bindingMatrixSaturation2 = new System.Windows.Data.Binding("Matrix2Saturation");
                // Saturation 2 reads "Matrix2Saturation".
                bindingMatrixSaturation2.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixSaturation2.Mode = BindingMode.OneWay;
                bindingMatrixSaturation2.Converter = new ShortToNormalPaintDataConverter();
                // Pair 2 is complete.
                System.Windows.Data.BindingOperations.SetBinding(this.Saturation2, ContentControl.ContentProperty, bindingMatrixSaturation2);
                //Hue 3
                System.Windows.Data.Binding bindingMatrixHue3 = new System.Windows.Data.Binding("Matrix3Hue");
                // Pair 3 follows the same pattern.
                bindingMatrixHue3.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixHue3.Mode = BindingMode.OneWay;
                bindingMatrixHue3.Converter = new ShortToNormalPaintDataConverter();
                // Hue3 is bound here.
                System.Windows.Data.BindingOperations.SetBinding(this.Hue3, ContentControl.ContentProperty, bindingMatrixHue3);
                //Saturation 3
                System.Windows.Data.Binding bindingMatrixSaturation3 = new System.Windows.Data.Binding("Matrix3Saturation");
                // Saturation 3 reads from the same element as Hue 3.
                bindingMatrixSaturation3.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixSaturation3.Mode = BindingMode.OneWay;
                bindingMatrixSaturation3.Converter = new ShortToNormalPaintDataConverter();
                // Pair 3 is complete.
                System.Windows.Data.BindingOperations.SetBinding(this.Saturation3, ContentControl.ContentProperty, bindingMatrixSaturation3);
                //Hue 4
                System.Windows.Data.Binding bindingMatrixHue4 = new System.Windows.Data.Binding("Matrix4Hue");
                // Pair 4 follows.
                bindingMatrixHue4.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixHue4.Mode = BindingMode.OneWay;
                bindingMatrixHue4.Converter = new ShortToNormalPaintDataConverter();
                // Hue4 is bound here.
                System.Windows.Data.BindingOperations.SetBinding(this.Hue4, ContentControl.ContentProperty, bindingMatrixHue4);
                //Saturation 4
                System.Windows.Data.Binding bindingMatrixSaturation4 = new System.Windows.Data.Binding("Matrix4Saturation");
                // Saturation 4 reads "Matrix4Saturation".
                bindingMatrixSaturation4.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixSaturation4.Mode = BindingMode.OneWay;
                bindingMatrixSaturation4.Converter = new ShortToNormalPaintDataConverter();
                // Pair 4 closes the first group of four in the bind phase.
                System.Windows.Data.BindingOperations.SetBinding(this.Saturation4, ContentControl.ContentProperty, bindingMatrixSaturation4);

                //Hue 5
                System.Windows.Data.Binding bindingMatrixHue5 = new System.Windows.Data.Binding("Matrix5Hue");
                // Pairs 5 to 8 continue the same interleaved order used in the clear phase.
                bindingMatrixHue5.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixHue5.Mode = BindingMode.OneWay;
                bindingMatrixHue5.Converter = new ShortToNormalPaintDataConverter();
                // Hue5 is bound here.
                System.Windows.Data.BindingOperations.SetBinding(this.Hue5, ContentControl.ContentProperty, bindingMatrixHue5);
                //Saturation 5
                System.Windows.Data.Binding bindingMatrixSaturation5 = new System.Windows.Data.Binding("Matrix5Saturation");
                // Saturation 5 reads "Matrix5Saturation".
                bindingMatrixSaturation5.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixSaturation5.Mode = BindingMode.OneWay;
                bindingMatrixSaturation5.Converter = new ShortToNormalPaintDataConverter();
                // Pair 5 is complete.
                System.Windows.Data.BindingOperations.SetBinding(this.Saturation5, ContentControl.ContentProperty, bindingMatrixSaturation5);
                //Hue 6
                System.Windows.Data.Binding bindingMatrixHue6 = new System.Windows.Data.Binding("Matrix6Hue");
                // Pair 6 follows.
                bindingMatrixHue6.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixHue6.Mode = BindingMode.OneWay;
                bindingMatrixHue6.Converter = new ShortToNormalPaintDataConverter();
                // Hue6 is bound here.
                System.Windows.Data.BindingOperations.SetBinding(this.Hue6, ContentControl.ContentProperty, bindingMatrixHue6);
                //Saturation 6
                System.Windows.Data.Binding bindingMatrixSaturation6 = new System.Windows.Data.Binding("Matrix6Saturation");
                // Saturation 6 reads from the same element as Hue 6.
                bindingMatrixSaturation6.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixSaturation6.Mode = BindingMode.OneWay;
                bindingMatrixSaturation6.Converter = new ShortToNormalPaintDataConverter();
                // Pair 6 is complete.
                System.Windows.Data.BindingOperations.SetBinding(this.Saturation6, ContentControl.ContentProperty, bindingMatrixSaturation6);
                //Hue 7
                System.Windows.Data.Binding bindingMatrixHue7 = new System.Windows.Data.Binding("Matrix7Hue");
                // Pair 7 follows.
                bindingMatrixHue7.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixHue7.Mode = BindingMode.OneWay;
                bindingMatrixHue7.Converter = new ShortToNormalPaintDataConverter();
                // Hue7 is bound here.
                System.Windows.Data.BindingOperations.SetBinding(this.Hue7, ContentControl.ContentProperty, bindingMatrixHue7);
                //Saturation 7
                System.Windows.Data.Binding bindingMatrixSaturation7 = new System.Windows.Data.Binding("Matrix7Saturation");
                // Saturation 7 reads "Matrix7Saturation".
                bindingMatrixSaturation7.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixSaturation7.Mode = BindingMode.OneWay;
                bindingMatrixSaturation7.Converter = new ShortToNormalPaintDataConverter();
                // Pair 7 is complete.
                System.Windows.Data.BindingOperations.SetBinding(this.Saturation7, ContentControl.ContentProperty, bindingMatrixSaturation7);
                //Hue 8
                System.Windows.Data.Binding bindingMatrixHue8 = new System.Windows.Data.Binding("Matrix8Hue");
                // Pair 8 follows.
                bindingMatrixHue8.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixHue8.Mode = BindingMode.OneWay;
                bindingMatrixHue8.Converter = new ShortToNormalPaintDataConverter();
                // Hue8 is bound here.
                System.Windows.Data.BindingOperations.SetBinding(this.Hue8, ContentControl.ContentProperty, bindingMatrixHue8);
                //Saturation 8
                System.Windows.Data.Binding bindingMatrixSaturation8 = new System.Windows.Data.Binding("Matrix8Saturation");
                // Saturation 8 reads "Matrix8Saturation".
                bindingMatrixSaturation8.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixSaturation8.Mode = BindingMode.OneWay;
                bindingMatrixSaturation8.Converter = new ShortToNormalPaintDataConverter();
                // Pair 8 ends the second group of four.
                System.Windows.Data.BindingOperations.SetBinding(this.Saturation8, ContentControl.ContentProperty, bindingMatrixSaturation8);


                //Hue 9
                System.Windows.Data.Binding bindingMatrixHue9 = new System.Windows.Data.Binding("Matrix9Hue");
                // Pairs 9 to 16 finish the set. Their paths follow the same "Matrix{n}Hue" /
                // "Matrix{n}Saturation" form.
                bindingMatrixHue9.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixHue9.Mode = BindingMode.OneWay;
                bindingMatrixHue9.Converter = new ShortToNormalPaintDataConverter();
                // Hue9 is bound here.
                System.Windows.Data.BindingOperations.SetBinding(this.Hue9, ContentControl.ContentProperty, bindingMatrixHue9);
                //Saturation 9
                System.Windows.Data.Binding bindingMatrixSaturation9 = new System.Windows.Data.Binding("Matrix9Saturation");
                // Saturation 9 reads "Matrix9Saturation".
                bindingMatrixSaturation9.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixSaturation9.Mode = BindingMode.OneWay;
                bindingMatrixSaturation9.Converter = new ShortToNormalPaintDataConverter();
                // Pair 9 is complete.
                System.Windows.Data.BindingOperations.SetBinding(this.Saturation9, ContentControl.ContentProperty, bindingMatrixSaturation9);
                //Hue 10
                System.Windows.Data.Binding bindingMatrixHue10 = new System.Windows.Data.Binding("Matrix10Hue");
                // Pair 10 is the first with a two-digit index, read as "Matrix10Hue".
                bindingMatrixHue10.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixHue10.Mode = BindingMode.OneWay;
                bindingMatrixHue10.Converter = new ShortToNormalPaintDataConverter();
                // Hue10 is bound here.
                System.Windows.Data.BindingOperations.SetBinding(this.Hue10, ContentControl.ContentProperty, bindingMatrixHue10);
                //Saturation 10
                System.Windows.Data.Binding bindingMatrixSaturation10 = new System.Windows.Data.Binding("Matrix10Saturation");
                // Saturation 10 reads "Matrix10Saturation".
                bindingMatrixSaturation10.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixSaturation10.Mode = BindingMode.OneWay;
                bindingMatrixSaturation10.Converter = new ShortToNormalPaintDataConverter();
                // Pair 10 is complete.
                System.Windows.Data.BindingOperations.SetBinding(this.Saturation10, ContentControl.ContentProperty, bindingMatrixSaturation10);
                //Hue 11
                System.Windows.Data.Binding bindingMatrixHue11 = new System.Windows.Data.Binding("Matrix11Hue");
                // Pair 11 follows.
                bindingMatrixHue11.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixHue11.Mode = BindingMode.OneWay;
                bindingMatrixHue11.Converter = new ShortToNormalPaintDataConverter();
                // Hue11 is bound here.
                System.Windows.Data.BindingOperations.SetBinding(this.Hue11, ContentControl.ContentProperty, bindingMatrixHue11);
                //Saturation 11
                System.Windows.Data.Binding bindingMatrixSaturation11 = new System.Windows.Data.Binding("Matrix11Saturation");
                // Saturation 11 reads from the same element as Hue 11.
                bindingMatrixSaturation11.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixSaturation11.Mode = BindingMode.OneWay;
                bindingMatrixSaturation11.Converter = new ShortToNormalPaintDataConverter();
                // Pair 11 is complete.
                System.Windows.Data.BindingOperations.SetBinding(this.Saturation11, ContentControl.ContentProperty, bindingMatrixSaturation11);
                //Hue 12
                System.Windows.Data.Binding bindingMatrixHue12 = new System.Windows.Data.Binding("Matrix12Hue");
                // Pair 12 follows.
                bindingMatrixHue12.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixHue12.Mode = BindingMode.OneWay;
                bindingMatrixHue12.Converter = new ShortToNormalPaintDataConverter();
                // Hue12 is bound here.
                System.Windows.Data.BindingOperations.SetBinding(this.Hue12, ContentControl.ContentProperty, bindingMatrixHue12);
                //Saturation 12
                System.Windows.Data.Binding bindingMatrixSaturation12 = new System.Windows.Data.Binding("Matrix12Saturation");
                // Saturation 12 reads "Matrix12Saturation".
                bindingMatrixSaturation12.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixSaturation12.Mode = BindingMode.OneWay;
                bindingMatrixSaturation12.Converter = new ShortToNormalPaintDataConverter();
                // Pair 12 closes the third group of four.
                System.Windows.Data.BindingOperations.SetBinding(this.Saturation12, ContentControl.ContentProperty, bindingMatrixSaturation12);

                //Hue 13
                System.Windows.Data.Binding bindingMatrixHue13 = new System.Windows.Data.Binding("Matrix13Hue");
                // Pair 13 starts the last group of four.
                bindingMatrixHue13.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixHue13.Mode = BindingMode.OneWay;
                bindingMatrixHue13.Converter = new ShortToNormalPaintDataConverter();
                // Hue13 is bound here.
                System.Windows.Data.BindingOperations.SetBinding(this.Hue13, ContentControl.ContentProperty, bindingMatrixHue13);
                //Saturation 13
                System.Windows.Data.Binding bindingMatrixSaturation13 = new System.Windows.Data.Binding("Matrix13Saturation");
                // Saturation 13 reads "Matrix13Saturation".
                bindingMatrixSaturation13.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixSaturation13.Mode = BindingMode.OneWay;
                bindingMatrixSaturation13.Converter = new ShortToNormalPaintDataConverter();
                // Pair 13 is complete.
                System.Windows.Data.BindingOperations.SetBinding(this.Saturation13, ContentControl.ContentProperty, bindingMatrixSaturation13);
                //Hue 14
                System.Windows.Data.Binding bindingMatrixHue14 = new System.Windows.Data.Binding("Matrix14Hue");
                // Pair 14 follows.
                bindingMatrixHue14.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixHue14.Mode = BindingMode.OneWay;
                bindingMatrixHue14.Converter = new ShortToNormalPaintDataConverter();
                // Hue14 is bound here.
                System.Windows.Data.BindingOperations.SetBinding(this.Hue14, ContentControl.ContentProperty, bindingMatrixHue14);
                //Saturation 14
                System.Windows.Data.Binding bindingMatrixSaturation14 = new System.Windows.Data.Binding("Matrix14Saturation");
                // Saturation 14 reads from the same element as Hue 14.
                bindingMatrixSaturation14.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixSaturation14.Mode = BindingMode.OneWay;
                bindingMatrixSaturation14.Converter = new ShortToNormalPaintDataConverter();
                // Pair 14 is complete.
                System.Windows.Data.BindingOperations.SetBinding(this.Saturation14, ContentControl.ContentProperty, bindingMatrixSaturation14);
                //Hue 15
                System.Windows.Data.Binding bindingMatrixHue15 = new System.Windows.Data.Binding("Matrix15Hue");
                // Pair 15 follows.
                bindingMatrixHue15.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixHue15.Mode = BindingMode.OneWay;
                bindingMatrixHue15.Converter = new ShortToNormalPaintDataConverter();
                // Hue15 is bound here.
                System.Windows.Data.BindingOperations.SetBinding(this.Hue15, ContentControl.ContentProperty, bindingMatrixHue15);
                //Saturation 15
                System.Windows.Data.Binding bindingMatrixSaturation15 = new System.Windows.Data.Binding("Matrix15Saturation");
                // Saturation 15 reads "Matrix15Saturation".
                bindingMatrixSaturation15.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixSaturation15.Mode = BindingMode.OneWay;
                bindingMatrixSaturation15.Converter = new ShortToNormalPaintDataConverter();
                // Pair 15 is complete.
                System.Windows.Data.BindingOperations.SetBinding(this.Saturation15, ContentControl.ContentProperty, bindingMatrixSaturation15);
                //Hue 16
                System.Windows.Data.Binding bindingMatrixHue16 = new System.Windows.Data.Binding("Matrix16Hue");
                // Pair 16, the highest index, is bound last among the pairs.
                bindingMatrixHue16.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixHue16.Mode = BindingMode.OneWay;
                bindingMatrixHue16.Converter = new ShortToNormalPaintDataConverter();
                // Hue16 is bound here.
                System.Windows.Data.BindingOperations.SetBinding(this.Hue16, ContentControl.ContentProperty, bindingMatrixHue16);
                //Saturation 16 
                System.Windows.Data.Binding bindingMatrixSaturation16 = new System.Windows.Data.Binding("Matrix16Saturation");
                // Saturation 16 reads "Matrix16Saturation".
                bindingMatrixSaturation16.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixSaturation16.Mode = BindingMode.OneWay;
                bindingMatrixSaturation16.Converter = new ShortToNormalPaintDataConverter();
                // All 32 Hue/Saturation controls are now bound.
                System.Windows.Data.BindingOperations.SetBinding(this.Saturation16, ContentControl.ContentProperty, bindingMatrixSaturation16);

                //Adaptive Matrix ON/OFF
                System.Windows.Data.Binding bindingMatrixAdaptiveMatrixOn = new System.Windows.Data.Binding("MatrixAdaptiveMatrixOn");
                // The adaptive-matrix flag reads from the same camera element as every binding
                // above.
                bindingMatrixAdaptiveMatrixOn.Source = m_cna.CnaValueArray[this.m_cameraNo];
                bindingMatrixAdaptiveMatrixOn.Mode = BindingMode.OneWay;
                // AdaptiveMatrix is the fifth and last control using the bool converter.
                bindingMatrixAdaptiveMatrixOn.Converter = new CnaBoolValueToStringConverter();
                // This is the 44th binding; with it, every control cleared at the start of the
                // method is bound again. If the guard was false, control skips this whole block
                // and all 44 stay unbound.
                System.Windows.Data.BindingOperations.SetBinding(this.AdaptiveMatrix, ContentControl.ContentProperty, bindingMatrixAdaptiveMatrixOn);
            }
        }
        #endregion
    }
}
