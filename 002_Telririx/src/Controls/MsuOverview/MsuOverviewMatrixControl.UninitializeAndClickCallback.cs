/*
 * Tears down this matrix overview control and handles its click callback. Uninitialize does work
 * only while IsInitializedControl is true. It drops the stored references, resets both camera
 * numbers to -1, and removes data bindings in pairs: the Foreground binding on a child display
 * element, then the matching value property binding on the control itself. It then calls
 * SetBindingToData and finally clears the flag. SetClickCallback stores a delegate in m_clicked,
 * and FireClicked invokes it with the control as the argument; because Uninitialize nulls
 * m_clicked, clicks after teardown reach no handler until a callback is registered again.
 */
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Telririx.Common.OverviewIF;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewMatrixControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewMatrixControl : IOverviewCtrl
    {
#region Public メソッド

        /// <summary>
        /// Releases the control's state and bindings so it can be reused or discarded. Calling it
        /// when the control is not initialized, including a second call in a row, does nothing
        /// because the whole body sits under the IsInitializedControl guard. The steps inside run
        /// in a fixed order: reset fields, clear every listed binding, call SetBindingToData, then
        /// drop the flag. Keeping the flag reset last means the guard stays true for the entire
        /// teardown.
        /// </summary>
        public void Uninitialize()
        {
            // Acts as the re-entry guard. Only the branch below changes state, and it ends by
            // setting IsInitializedControl to false, so the expensive clearing work runs at most
            // once per initialization.
            if (IsInitializedControl)
            {
                // Dropping the callback first means FireClicked finds null and invokes nothing for
                // any click that arrives after teardown. The owner must call SetClickCallback
                // again to receive clicks.
                m_clicked        = null;
                // Releasing m_cna and m_panel lets this control stop holding those objects.
                // Anything in this class that reads them after Uninitialize will see null rather
                // than the previous instances.
                m_cna            = null;
                m_panel          = null;
                // Both camera number fields end at -1, so code reading them between teardown and
                // the next setup sees -1 rather than the last camera used.
                m_cameraNo       = -1;
                m_basisCameraNo  = -1;

                // This IsDataBound test before ClearBinding is the pattern every pair below
                // follows, so only properties that currently carry a binding are touched.
                // ClearBinding clears the property's local value, so the property falls back to
                // its default or style value rather than keeping the last bound result.
                if (BindingOperations.IsDataBound(this, BasisCameraNoProperty))
                    BindingOperations.ClearBinding(this, BasisCameraNoProperty);

                // From here on, each block handles one display item in two steps. First it clears
                // the Foreground binding on the named child element, here Matrix, so the element
                // stops following its bound source. Then it clears the control's own value
                // property for that item. Adding a new display item means adding both halves of
                // its pair here; otherwise, the leftover binding keeps the element linked to its
                // old source after teardown.
                if (BindingOperations.IsDataBound(Matrix, ForegroundProperty))
                    BindingOperations.ClearBinding(Matrix, ForegroundProperty);
                // This is the control-side half of the Matrix pair. It is bound on this control
                // rather than on the child element, which is why the target object differs from
                // the line above.
                if (BindingOperations.IsDataBound(this, MatrixValueProperty))
                    BindingOperations.ClearBinding(this, MatrixValueProperty);

                // The PresetMatrix, PresetMatrixType and UserMatrix blocks follow the same
                // element-then-control order as Matrix, one pair per item.
                if (BindingOperations.IsDataBound(PresetMatrix, ForegroundProperty))
                    BindingOperations.ClearBinding(PresetMatrix, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, PresetMatrixValueProperty))
                    BindingOperations.ClearBinding(this, PresetMatrixValueProperty);

                if (BindingOperations.IsDataBound(PresetMatrixType, ForegroundProperty))
                    BindingOperations.ClearBinding(PresetMatrixType, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, PresetMatrixTypeValueProperty))
                    BindingOperations.ClearBinding(this, PresetMatrixTypeValueProperty);

                if (BindingOperations.IsDataBound(UserMatrix, ForegroundProperty))
                    BindingOperations.ClearBinding(UserMatrix, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, UserMatrixValueProperty))
                    BindingOperations.ClearBinding(this, UserMatrixValueProperty);

                // RG, GB, BR, RB, GR and BG form six more pairs with the same structure. Each
                // clears the child's Foreground binding first and then the matching value property
                // on this control.
                if (BindingOperations.IsDataBound(RG, ForegroundProperty))
                    BindingOperations.ClearBinding(RG, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, RGValueProperty))
                    BindingOperations.ClearBinding(this, RGValueProperty);

                if (BindingOperations.IsDataBound(GB, ForegroundProperty))
                    BindingOperations.ClearBinding(GB, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, GBValueProperty))
                    BindingOperations.ClearBinding(this, GBValueProperty);

                if (BindingOperations.IsDataBound(BR, ForegroundProperty))
                    BindingOperations.ClearBinding(BR, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, BRValueProperty))
                    BindingOperations.ClearBinding(this, BRValueProperty);

                if (BindingOperations.IsDataBound(RB, ForegroundProperty))
                    BindingOperations.ClearBinding(RB, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, RBValueProperty))
                    BindingOperations.ClearBinding(this, RBValueProperty);

                if (BindingOperations.IsDataBound(GR, ForegroundProperty))
                    BindingOperations.ClearBinding(GR, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, GRValueProperty))
                    BindingOperations.ClearBinding(this, GRValueProperty);

                if (BindingOperations.IsDataBound(BG, ForegroundProperty))
                    BindingOperations.ClearBinding(BG, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, BGValueProperty))
                    BindingOperations.ClearBinding(this, BGValueProperty);

                // MultiMatrix closes the single-item pairs before the numbered series that
                // follows.
                if (BindingOperations.IsDataBound(MultiMatrix, ForegroundProperty))
                    BindingOperations.ClearBinding(MultiMatrix, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, MultiMatrixValueProperty))
                    BindingOperations.ClearBinding(this, MultiMatrixValueProperty);

                // The Hue and Saturation elements come in numbered pairs from 1 through 16. Each
                // number clears four bindings: Hue Foreground, Hue value, Saturation Foreground
                // and Saturation value. Changing the count of numbered items means editing this
                // series so that every number keeps all four steps.
                if (BindingOperations.IsDataBound(Hue1, ForegroundProperty))
                    BindingOperations.ClearBinding(Hue1, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Hue1ValueProperty))
                    BindingOperations.ClearBinding(this, Hue1ValueProperty);
            
                if (BindingOperations.IsDataBound(Saturation1, ForegroundProperty))
                    BindingOperations.ClearBinding(Saturation1, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Saturation1ValueProperty))
                    BindingOperations.ClearBinding(this, Saturation1ValueProperty);

                if (BindingOperations.IsDataBound(Hue2, ForegroundProperty))
                    BindingOperations.ClearBinding(Hue2, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Hue2ValueProperty))
                    BindingOperations.ClearBinding(this, Hue2ValueProperty);
            
                if (BindingOperations.IsDataBound(Saturation2, ForegroundProperty))
                    BindingOperations.ClearBinding(Saturation2, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Saturation2ValueProperty))
                    BindingOperations.ClearBinding(this, Saturation2ValueProperty);

                if (BindingOperations.IsDataBound(Hue3, ForegroundProperty))
                    BindingOperations.ClearBinding(Hue3, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Hue3ValueProperty))
                    BindingOperations.ClearBinding(this, Hue3ValueProperty);
            
                if (BindingOperations.IsDataBound(Saturation3, ForegroundProperty))
                    BindingOperations.ClearBinding(Saturation3, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Saturation3ValueProperty))
                    BindingOperations.ClearBinding(this, Saturation3ValueProperty);

                if (BindingOperations.IsDataBound(Hue4, ForegroundProperty))
                    BindingOperations.ClearBinding(Hue4, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Hue4ValueProperty))
                    BindingOperations.ClearBinding(this, Hue4ValueProperty);
            
                if (BindingOperations.IsDataBound(Saturation4, ForegroundProperty))
                    BindingOperations.ClearBinding(Saturation4, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Saturation4ValueProperty))
                    BindingOperations.ClearBinding(this, Saturation4ValueProperty);

                if (BindingOperations.IsDataBound(Hue5, ForegroundProperty))
                    BindingOperations.ClearBinding(Hue5, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Hue5ValueProperty))
                    BindingOperations.ClearBinding(this, Hue5ValueProperty);
            
                if (BindingOperations.IsDataBound(Saturation5, ForegroundProperty))
                    BindingOperations.ClearBinding(Saturation5, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Saturation5ValueProperty))
                    BindingOperations.ClearBinding(this, Saturation5ValueProperty);

                if (BindingOperations.IsDataBound(Hue6, ForegroundProperty))
                    BindingOperations.ClearBinding(Hue6, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Hue6ValueProperty))
                    BindingOperations.ClearBinding(this, Hue6ValueProperty);
            
                if (BindingOperations.IsDataBound(Saturation6, ForegroundProperty))
                    BindingOperations.ClearBinding(Saturation6, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Saturation6ValueProperty))
                    BindingOperations.ClearBinding(this, Saturation6ValueProperty);

                if (BindingOperations.IsDataBound(Hue7, ForegroundProperty))
                    BindingOperations.ClearBinding(Hue7, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Hue7ValueProperty))
                    BindingOperations.ClearBinding(this, Hue7ValueProperty);
            
                if (BindingOperations.IsDataBound(Saturation7, ForegroundProperty))
                    BindingOperations.ClearBinding(Saturation7, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Saturation7ValueProperty))
                    BindingOperations.ClearBinding(this, Saturation7ValueProperty);
                
                if (BindingOperations.IsDataBound(Hue8, ForegroundProperty))
                    BindingOperations.ClearBinding(Hue8, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Hue8ValueProperty))
                    BindingOperations.ClearBinding(this, Hue8ValueProperty);
            
                if (BindingOperations.IsDataBound(Saturation8, ForegroundProperty))
                    BindingOperations.ClearBinding(Saturation8, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Saturation8ValueProperty))
                    BindingOperations.ClearBinding(this, Saturation8ValueProperty);

                if (BindingOperations.IsDataBound(Hue9, ForegroundProperty))
                    BindingOperations.ClearBinding(Hue9, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Hue9ValueProperty))
                    BindingOperations.ClearBinding(this, Hue9ValueProperty);
            
                if (BindingOperations.IsDataBound(Saturation9, ForegroundProperty))
                    BindingOperations.ClearBinding(Saturation9, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Saturation9ValueProperty))
                    BindingOperations.ClearBinding(this, Saturation9ValueProperty);

                if (BindingOperations.IsDataBound(Hue10, ForegroundProperty))
                    BindingOperations.ClearBinding(Hue10, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Hue10ValueProperty))
                    BindingOperations.ClearBinding(this, Hue10ValueProperty);
            
                if (BindingOperations.IsDataBound(Saturation10, ForegroundProperty))
                    BindingOperations.ClearBinding(Saturation10, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Saturation10ValueProperty))
                    BindingOperations.ClearBinding(this, Saturation10ValueProperty);

                if (BindingOperations.IsDataBound(Hue11, ForegroundProperty))
                    BindingOperations.ClearBinding(Hue11, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Hue11ValueProperty))
                    BindingOperations.ClearBinding(this, Hue11ValueProperty);
            
                if (BindingOperations.IsDataBound(Saturation11, ForegroundProperty))
                    BindingOperations.ClearBinding(Saturation11, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Saturation11ValueProperty))
                    BindingOperations.ClearBinding(this, Saturation11ValueProperty);

                if (BindingOperations.IsDataBound(Hue12, ForegroundProperty))
                    BindingOperations.ClearBinding(Hue12, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Hue12ValueProperty))
                    BindingOperations.ClearBinding(this, Hue12ValueProperty);
            
                if (BindingOperations.IsDataBound(Saturation12, ForegroundProperty))
                    BindingOperations.ClearBinding(Saturation12, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Saturation12ValueProperty))
                    BindingOperations.ClearBinding(this, Saturation12ValueProperty);

                if (BindingOperations.IsDataBound(Hue13, ForegroundProperty))
                    BindingOperations.ClearBinding(Hue13, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Hue13ValueProperty))
                    BindingOperations.ClearBinding(this, Hue13ValueProperty);
            
                if (BindingOperations.IsDataBound(Saturation13, ForegroundProperty))
                    BindingOperations.ClearBinding(Saturation13, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Saturation13ValueProperty))
                    BindingOperations.ClearBinding(this, Saturation13ValueProperty);

                if (BindingOperations.IsDataBound(Hue14, ForegroundProperty))
                    BindingOperations.ClearBinding(Hue14, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Hue14ValueProperty))
                    BindingOperations.ClearBinding(this, Hue14ValueProperty);
            
                if (BindingOperations.IsDataBound(Saturation14, ForegroundProperty))
                    BindingOperations.ClearBinding(Saturation14, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Saturation14ValueProperty))
                    BindingOperations.ClearBinding(this, Saturation14ValueProperty);

                if (BindingOperations.IsDataBound(Hue15, ForegroundProperty))
                    BindingOperations.ClearBinding(Hue15, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Hue15ValueProperty))
                    BindingOperations.ClearBinding(this, Hue15ValueProperty);
            
                if (BindingOperations.IsDataBound(Saturation15, ForegroundProperty))
                    BindingOperations.ClearBinding(Saturation15, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Saturation15ValueProperty))
                    BindingOperations.ClearBinding(this, Saturation15ValueProperty);

                if (BindingOperations.IsDataBound(Hue16, ForegroundProperty))
                    BindingOperations.ClearBinding(Hue16, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Hue16ValueProperty))
                    BindingOperations.ClearBinding(this, Hue16ValueProperty);
            
                if (BindingOperations.IsDataBound(Saturation16, ForegroundProperty))
                    BindingOperations.ClearBinding(Saturation16, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, Saturation16ValueProperty))
                    BindingOperations.ClearBinding(this, Saturation16ValueProperty);

                // AdaptiveMatrix is the last element-and-value pair cleared before the control
                // re-establishes its data binding.
                if (BindingOperations.IsDataBound(AdaptiveMatrix, ForegroundProperty))
                    BindingOperations.ClearBinding(AdaptiveMatrix, ForegroundProperty);
                if (BindingOperations.IsDataBound(this, AdaptiveMatrixValueProperty))
                    BindingOperations.ClearBinding(this, AdaptiveMatrixValueProperty);

                // SetBindingToData runs only after all the ClearBinding calls above. Because of
                // that order, none of those removals can undo what this call sets up. Moving it
                // earlier in the method would let the clearing steps remove part of its result.
                SetBindingToData();
                // The flag is cleared only after teardown finishes. From here, the guard at the
                // top makes further Uninitialize calls return immediately until
                // IsInitializedControl becomes true again.
                IsInitializedControl = false;
            }
        }

        /// <summary>
        /// クリックされたときに呼ばれるイベントを登録します。
        /// </summary>
        /// <param name="clicked">ClickDelegate型のコールバック関数</param>
        public void SetClickCallback(ClickDelegate clicked)
        {
            // Replaces any previously stored callback; only one delegate is held at a time.
            // Passing null is accepted, and FireClicked then does nothing. Uninitialize also sets
            // this field to null, so a callback registered before teardown does not survive it.
            m_clicked = clicked;
        }

#endregion

#region FireClicked

        /// <summary>
        /// クリックイベントを発火します。
        /// </summary>
        private void FireClicked()
        {
            // The null check covers both the case where no callback was ever registered and the
            // case where Uninitialize has cleared it. Without this check, a click arriving in
            // either state would throw a NullReferenceException.
            if (m_clicked != null)
            {
                // The control passes itself as the argument. A single delegate registered on
                // several controls therefore receives the specific instance that was clicked and
                // can tell them apart.
                m_clicked(this);
            }
        }

#endregion
    }
}
