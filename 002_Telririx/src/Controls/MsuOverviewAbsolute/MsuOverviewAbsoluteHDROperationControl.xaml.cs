/*
 * Shows one camera's HDR operation settings as labels in an overview panel, and colours each label
 * by comparing it with the same setting of the basis camera chosen on the parent panel. Initialize
 * stores the value store and the panel, then wires three kinds of binding. Each label's Content
 * follows the camera's CnaValueArray entry through a converter. Each label's Foreground is a
 * multibinding of that text, the panel's basis text and the panel's BasisCameraNo. A private
 * string property per label mirrors that label's Content. When a mirrored text changes,
 * SetBasisValue copies it into the panel, but only while this control's camera is the basis
 * camera, which lets every control's foreground binding see the new basis. A left-button release
 * on the control is passed to the one callback set through SetClickCallback.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Markup;
using Telririx.Common.OverviewIF;
using Telririx.Common.MsuConverter;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuOverviewAbsolute
{
    /// <summary>
    /// MsuOverviewAbsoluteHDROperationControl.xaml 
    /// </summary>
    public partial class MsuOverviewAbsoluteHDROperationControl : UserControl, IOverviewCtrl
    {
        /// <summary>
        /// カメラ番号。
        /// </summary>
        private int m_cameraNo = -1;

        /// <summary>
        /// 比較基準カメラ番号。
        /// </summary>
        private int m_basisCameraNo = -1;

        /// <summary>
        /// 選択時のコールバック。
        /// </summary>
        private event ClickDelegate m_clicked;

        /// <summary>
        /// 比較基準カメラ番号。
        /// </summary>
        public static readonly DependencyProperty BasisCameraNoProperty = DependencyProperty.Register(
            "BasisCameraNo", typeof(int), typeof(MsuOverviewAbsoluteHDROperationControl), new PropertyMetadata(-1, OnBasisCameraNoChanged));

        /// <summary>
        /// HDRブラックオフセット値
        /// </summary>
        /// <remarks>HDR_BLK_OFFSET + HDR_RANGE_MIN</remarks>
        public static readonly DependencyProperty HDRBlackOffsetValueProperty = DependencyProperty.Register(
            "HDRBlackOffsetValue", typeof(string), typeof(MsuOverviewAbsoluteHDROperationControl), new PropertyMetadata(string.Empty, (obj, args) => {
                ((MsuOverviewAbsoluteHDROperationControl)obj).SetBasisValue(args.Property.GlobalIndex);
            }));

        /// <summary>
        /// HDRSDRゲイン値
        /// </summary>
        /// <remarks>HDR_SDR_GAIN ÷ 1498</remarks>
        public static readonly DependencyProperty HDRSDRGainValueProperty = DependencyProperty.Register(
            "HDRSDRGainValue", typeof(string), typeof(MsuOverviewAbsoluteHDROperationControl), new PropertyMetadata(string.Empty, (obj, args) => {
                ((MsuOverviewAbsoluteHDROperationControl)(object)obj).SetBasisValue(args.Property.GlobalIndex);
            }));

        /// <summary>
        /// HDRターゲットホワイト値
        /// </summary>
        public static readonly DependencyProperty HDRTargetWhiteValueProperty = DependencyProperty.Register(
            "HDRTargetWhiteValue", typeof(string), typeof(MsuOverviewAbsoluteHDROperationControl), new PropertyMetadata(string.Empty, (obj, args) => {
                ((MsuOverviewAbsoluteHDROperationControl)(object)obj).SetBasisValue(args.Property.GlobalIndex);
            }));

        /// <summary>
        /// HDRニー有無値
        /// </summary>
        /// <remarks>HDR_KNEE_ON</remarks>
        public static readonly DependencyProperty HDRKneeOnValueProperty = DependencyProperty.Register(
            "HDRKneeOn", typeof(string), typeof(MsuOverviewAbsoluteHDROperationControl), new PropertyMetadata(string.Empty, (obj, args) => {
                ((MsuOverviewAbsoluteHDROperationControl)(object)obj).SetBasisValue(args.Property.GlobalIndex);
            }));

        /// <summary>
        /// HDRニーポイント値
        /// </summary>
        /// <remarks>( HDR_KNEE_POINT + HDR_RANGE_MIN) ÷ 1498</remarks>
        public static readonly DependencyProperty HDRKneePointValueProperty = DependencyProperty.Register(
            "HDRKneePoint", typeof(string), typeof(MsuOverviewAbsoluteHDROperationControl), new PropertyMetadata(string.Empty, (obj, args) => {
                ((MsuOverviewAbsoluteHDROperationControl)(object)obj).SetBasisValue(args.Property.GlobalIndex);
            }));

        /// <summary>
        /// HDRニースロープ値
        /// </summary>
        /// <remarks>( HDR_KNEE_SLOPE + HDR_RANGE_MIN) ÷ 1498</remarks>
        public static readonly DependencyProperty HDRKneeSlopeValueProperty = DependencyProperty.Register(
            "HDRKneeSlope", typeof(string), typeof(MsuOverviewAbsoluteHDROperationControl), new PropertyMetadata(string.Empty, (obj, args) => {
                ((MsuOverviewAbsoluteHDROperationControl)(object)obj).SetBasisValue(args.Property.GlobalIndex);
            }));

        /// <summary>
        /// HDRBlackCompressionOn値
        /// </summary>
        /// <remarks>HDR_BLACK_COMPRESS_ON</remarks>
        public static readonly DependencyProperty HDRBlackCompressionOnValueProperty = DependencyProperty.Register(
            "HDRBlackCompressionOn", typeof(string), typeof(MsuOverviewAbsoluteHDROperationControl), new PropertyMetadata(string.Empty, (obj, args) => {
                ((MsuOverviewAbsoluteHDROperationControl)(object)obj).SetBasisValue(args.Property.GlobalIndex);
            }));

        /// <summary>
        /// CNAの値管理クラス。
        /// </summary>
        private Cnalib m_cna = null;

        /// <summary>
        /// 親であるオーバービューのパネルコントロール。
        /// </summary>
        private IOverviewPanel m_panel = null;

        /// <summary>
        /// コントロールタイプ。
        /// </summary>
        public OverviewId PanelId
        {
            // A fixed identifier, the same for every instance whatever its camera or
            // initialization state.
            get { return OverviewId.PI_OVERVIEW_HDR_OPERATION; }
        }

        /// <summary>
        /// カメラ番号。
        /// </summary>
        public int CameraNo
        {
            // A value of -1 means no camera. While it is negative, SetBindingToData removes the
            // Content bindings and binds nothing new.
            get { return m_cameraNo; }
            // Setting this after Initialize does not rebind anything. The Content bindings and
            // each foreground ConverterParameter keep the number read during Initialize until
            // Uninitialize and Initialize run again, so set it before Initialize.
            set { m_cameraNo = value; }
        }

        /// <summary>
        /// 比較基準カメラ番号。
        /// </summary>
        public int BasisCameraNo
        {
            // Returns the cached field, not BasisCameraNoProperty. OnBasisCameraNoChanged keeps
            // the two in step, and the field is -1 before the first change and after Uninitialize.
            get { return m_basisCameraNo; }
        }

        /// <summary>
        /// 初期化済みかどうか。
        /// </summary>
        public bool IsInitializedControl { get; internal set; }

        /// <summary>
        /// 表示状態。
        /// </summary>
        public bool Visible
        {
            // Only Visible counts as true, so a control made Hidden by other code also reads
            // false.
            get { return Visibility == System.Windows.Visibility.Visible; }
            set
            {
                if (value)
                {
                    Visibility = Visibility.Visible;
                }
                else
                {
                    // Collapsed rather than Hidden, so a control switched off gives up its layout
                    // space in the parent panel.
                    Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// 構築を行います。
        /// </summary>
        public MsuOverviewAbsoluteHDROperationControl()
        {
            // Creates the named labels (HDRBlackOffset, HDRSDRGain, HDRContrast and the rest) that
            // later get their bindings. Until Initialize runs, the labels are not bound to any
            // data.
            this.InitializeComponent();
        }

        /// <summary>
        /// OverviewControlインターフェイスの初期化を行います。
        /// </summary>
        /// <param name="cna">CNAの値管理クラス。</param>
        /// <param name="panel">親のパネルコントロール。</param>
        public void Initialize(Cnalib cna, IOverviewPanel panel)
        {
            // A second call while initialized is ignored, even with a different cna or panel. To
            // switch sources, call Uninitialize first.
            if (!IsInitializedControl)
            {
                // メンバ変数に保持する
                m_cna = cna;
                // Both references must be stored before any binding below. SetBindingToData does
                // nothing without m_cna, and SetBasisValue does nothing without m_panel.
                m_panel = panel;

                // 親のパネルの比較基準カメラ番号とバインドする
                Binding bnd;
                // This binding is made first, so OnBasisCameraNoChanged can already run here. If
                // the panel's number is not -1 and equals CameraNo, SetBasisValue(null) pushes the
                // labels' current text, which is not yet bound to camera data at this point.
                bnd = new Binding("BasisCameraNo");
                bnd.Source = m_panel;
                bnd.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, BasisCameraNoProperty, bnd);

                // ブラックオフセットの前景色と親のパネルをバインドする
                MultiBinding multiBinding1;
                multiBinding1 = new MultiBinding();
                // The converter receives three values: this label's text, the text the panel holds
                // for the same setting of the basis camera, and the basis camera number. Any
                // change to one of them recomputes the foreground.
                multiBinding1.Bindings.Add(new Binding("Content") { Source = HDRBlackOffset, Mode = BindingMode.OneWay });
                multiBinding1.Bindings.Add(new Binding("BasisValueHDRBlackOffset") { Source = m_panel, Mode = BindingMode.OneWay });
                multiBinding1.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                // ConverterParameter is a plain value captured now, not a binding. The converter
                // keeps seeing the CameraNo that was set before Initialize.
                multiBinding1.ConverterParameter = CameraNo;
                multiBinding1.Converter = new OverviewAbsoluteContentForegroundConverter();
                multiBinding1.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(HDRBlackOffset, ForegroundProperty, multiBinding1);

                //親のHDRBlackOffsetをバインドする
                bnd = new Binding("Content");
                bnd.Source = HDRBlackOffset;
                bnd.Mode = BindingMode.OneWay;
                // Mirrors the label's text into HDRBlackOffsetValueProperty. Its change callback
                // then calls SetBasisValue with that property's GlobalIndex whenever the shown
                // offset changes, and that is how fresh data for the basis camera reaches the
                // panel.
                BindingOperations.SetBinding(this, HDRBlackOffsetValueProperty, bnd);


                // HDR_SDR_GAINの前景色と親のパネルをバインドする
                MultiBinding multiBinding2;
                // Every setting below repeats the black offset pattern and differs only in the
                // label and the panel property name. A new compared setting needs all of these:
                // its own label, a BasisValue property on the panel, a value dependency property,
                // a branch in SetBasisValue, and matching clears here, in Uninitialize and in
                // SetBindingToData.
                multiBinding2 = new MultiBinding();
                multiBinding2.Bindings.Add(new Binding("Content") { Source = HDRSDRGain, Mode = BindingMode.OneWay });
                multiBinding2.Bindings.Add(new Binding("BasisValueHDRSDRGain") { Source = m_panel, Mode = BindingMode.OneWay });
                multiBinding2.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                multiBinding2.ConverterParameter = CameraNo;
                multiBinding2.Converter = new OverviewAbsoluteContentForegroundConverter();
                multiBinding2.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(HDRSDRGain, ForegroundProperty, multiBinding2);

                //親のHDR_SDR_GAINをバインドする
                bnd = new Binding("Content");
                bnd.Source = HDRSDRGain;
                bnd.Mode = BindingMode.OneWay;
                // From here on, a change in the displayed SDR gain updates the panel's
                // BasisValueHDRSDRGain whenever this control is the basis.
                BindingOperations.SetBinding(this, HDRSDRGainValueProperty, bnd);

                // HDRTargetWhiteの前景色と親のパネルをバインドする
                MultiBinding multiBindingTW = new MultiBinding();
                // Target white uses the panel's BasisValueHDRTargetWhite as its comparison input.
                multiBindingTW.Bindings.Add(new Binding("Content") { Source = HDRTargetWhite, Mode = BindingMode.OneWay });
                multiBindingTW.Bindings.Add(new Binding("BasisValueHDRTargetWhite") { Source = m_panel, Mode = BindingMode.OneWay });
                multiBindingTW.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                multiBindingTW.ConverterParameter = CameraNo;
                multiBindingTW.Converter = new OverviewAbsoluteContentForegroundConverter();
                multiBindingTW.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(HDRTargetWhite, ForegroundProperty, multiBindingTW);

                //親のHDRTargetWhiteをバインドする
                bnd = new Binding("Content");
                bnd.Source = HDRTargetWhite;
                bnd.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, HDRTargetWhiteValueProperty, bnd);

                // HDRKneeOnの前景色と親のパネルをバインドする
                MultiBinding multiBinding3;
                multiBinding3 = new MultiBinding();
                // Knee on/off is compared as text, so the converter compares the strings produced
                // by CnaBoolValueToStringConverter.
                multiBinding3.Bindings.Add(new Binding("Content") { Source = HDRKneeOn, Mode = BindingMode.OneWay });
                multiBinding3.Bindings.Add(new Binding("BasisValueHDRKneeOn") { Source = m_panel, Mode = BindingMode.OneWay });
                multiBinding3.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                multiBinding3.ConverterParameter = CameraNo;
                multiBinding3.Converter = new OverviewAbsoluteContentForegroundConverter();
                multiBinding3.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(HDRKneeOn, ForegroundProperty, multiBinding3);

                //親のHDRKneeOnをバインドする
                bnd = new Binding("Content");
                bnd.Source = HDRKneeOn;
                bnd.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, HDRKneeOnValueProperty, bnd);



                // HDRKneePointの前景色と親のパネルをバインドする
                MultiBinding multiBinding4;
                multiBinding4 = new MultiBinding();
                // Knee point is compared using the text made by ShortToNormalPaintDataConverter,
                // not the raw short.
                multiBinding4.Bindings.Add(new Binding("Content") { Source = HDRKneePoint, Mode = BindingMode.OneWay });
                multiBinding4.Bindings.Add(new Binding("BasisValueHDRKneePoint") { Source = m_panel, Mode = BindingMode.OneWay });
                multiBinding4.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                multiBinding4.ConverterParameter = CameraNo;
                multiBinding4.Converter = new OverviewAbsoluteContentForegroundConverter();
                multiBinding4.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(HDRKneePoint, ForegroundProperty, multiBinding4);

                //親のHDRKneePointをバインドする
                bnd = new Binding("Content");
                bnd.Source = HDRKneePoint;
                bnd.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, HDRKneePointValueProperty, bnd);



                // HDRKneeSlopeの前景色と親のパネルをバインドする
                MultiBinding multiBinding5;
                multiBinding5 = new MultiBinding();
                // Knee slope follows the same path as knee point, with its own panel basis
                // property.
                multiBinding5.Bindings.Add(new Binding("Content") { Source = HDRKneeSlope, Mode = BindingMode.OneWay });
                multiBinding5.Bindings.Add(new Binding("BasisValueHDRKneeSlope") { Source = m_panel, Mode = BindingMode.OneWay });
                multiBinding5.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                multiBinding5.ConverterParameter = CameraNo;
                multiBinding5.Converter = new OverviewAbsoluteContentForegroundConverter();
                multiBinding5.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(HDRKneeSlope, ForegroundProperty, multiBinding5);

                //親のHDRKneeSlopeをバインドする
                bnd = new Binding("Content");
                bnd.Source = HDRKneeSlope;
                bnd.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, HDRKneeSlopeValueProperty, bnd);



                // HDRBlackCompressionOnの前景色と親のパネルをバインドする
                MultiBinding multiBinding6;
                multiBinding6 = new MultiBinding();
                // Black compression on/off is the last compared setting and again compares
                // converted strings.
                multiBinding6.Bindings.Add(new Binding("Content") { Source = HDRBlackCompressionOn, Mode = BindingMode.OneWay });
                multiBinding6.Bindings.Add(new Binding("BasisValueHDRBlackCompressionOn") { Source = m_panel, Mode = BindingMode.OneWay });
                multiBinding6.Bindings.Add(new Binding("BasisCameraNo") { Source = m_panel, Mode = BindingMode.OneWay });
                multiBinding6.ConverterParameter = CameraNo;
                multiBinding6.Converter = new OverviewAbsoluteContentForegroundConverter();
                multiBinding6.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(HDRBlackCompressionOn, ForegroundProperty, multiBinding6);

                //親のHDRBlackCompressionOnをバインドする
                bnd = new Binding("Content");
                // Initialize ends by calling SetBindingToData and then setting the flag. Label
                // contents change once the data is bound, and the value properties bound just
                // above pass those changes on to SetBasisValue.
                bnd.Source = HDRBlackCompressionOn;
                bnd.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding(this, HDRBlackCompressionOnValueProperty, bnd);

                // コントロールのバインディングを設定する
                SetBindingToData();

                // 初期化済み状態にする
                IsInitializedControl = true;
            }
        }

        /// <summary>
        /// OverviewControlインターフェイスの解放を行います。
        ///</summary>
        public void Uninitialize()
        {
            // Does nothing when the control is not initialized, so repeated calls are harmless.
            if (IsInitializedControl)
            {
                // メンバ変数をクリアする
                m_clicked = null;
                // The fields are reset before any binding is cleared. With m_panel null, any
                // value-property callback fired while clearing finds nowhere to write. With m_cna
                // null and m_cameraNo at -1, the SetBindingToData call at the end only removes
                // Content bindings.
                m_cna = null;
                m_panel = null;
                m_cameraNo = -1;
                // Set to -1 first, so that if BasisCameraNoProperty falls back to its default -1
                // after the binding is cleared, OnBasisCameraNoChanged finds no change.
                m_basisCameraNo = -1;

                // 親のパネルの比較基準カメラ番号を
                // クリアする
                if (BindingOperations.IsDataBound(this, BasisCameraNoProperty))
                {
                    BindingOperations.ClearBinding(this, BasisCameraNoProperty);
                }

                // HDRブラックオフセットの前景色と親のパネルをクリアする
                if (BindingOperations.IsDataBound(HDRBlackOffset, Control.ForegroundProperty))
                {
                    // Each label's foreground multibinding is removed, so the label stops
                    // following the panel's basis values.
                    BindingOperations.ClearBinding(HDRBlackOffset, Control.ForegroundProperty);
                }
                // 親のHDRブラックオフセットをクリアする
                if (BindingOperations.IsDataBound(this, HDRBlackOffsetValueProperty))
                {
                    BindingOperations.ClearBinding(this, HDRBlackOffsetValueProperty);
                }

                // HDRSDRゲインの前景色と親のパネルをクリアする
                if (BindingOperations.IsDataBound(HDRSDRGain, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(HDRSDRGain, Control.ForegroundProperty);
                }
                // 親のHDRSDRゲインをクリアする
                if (BindingOperations.IsDataBound(this, HDRSDRGainValueProperty))
                {
                    BindingOperations.ClearBinding(this, HDRSDRGainValueProperty);
                }
                // Target white is cleared in the same two steps as the other compared settings.
                if (BindingOperations.IsDataBound(HDRTargetWhite, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(HDRTargetWhite, Control.ForegroundProperty);
                }
                if (BindingOperations.IsDataBound(this, HDRTargetWhiteValueProperty))
                {
                    BindingOperations.ClearBinding(this, HDRTargetWhiteValueProperty);
                }

                // HDRKneeOnの前景色と親のパネルをクリアする
                if (BindingOperations.IsDataBound(HDRKneeOn, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(HDRKneeOn, Control.ForegroundProperty);
                }
                // 親のHDRKneeOnをクリアする
                if (BindingOperations.IsDataBound(this, HDRKneeOnValueProperty))
                {
                    BindingOperations.ClearBinding(this, HDRKneeOnValueProperty);
                }

                // HDRKneePointの前景色と親のパネルをクリアする
                if (BindingOperations.IsDataBound(HDRKneePoint, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(HDRKneePoint, Control.ForegroundProperty);
                }
                // 親のHDRKneePointをクリアする
                if (BindingOperations.IsDataBound(this, HDRKneePointValueProperty))
                {
                    BindingOperations.ClearBinding(this, HDRKneePointValueProperty);
                }

                // HDRKneeSlopeの前景色と親のパネルをクリアする
                if (BindingOperations.IsDataBound(HDRKneeSlope, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(HDRKneeSlope, Control.ForegroundProperty);
                }
                // 親のHDRKneeSlopeをクリアする
                if (BindingOperations.IsDataBound(this, HDRKneeSlopeValueProperty))
                {
                    BindingOperations.ClearBinding(this, HDRKneeSlopeValueProperty);
                }

                // HDRBlackCompressionOnの前景色と親のパネルをクリアする
                if (BindingOperations.IsDataBound(HDRBlackCompressionOn, Control.ForegroundProperty))
                {
                    BindingOperations.ClearBinding(HDRBlackCompressionOn, Control.ForegroundProperty);
                }
                // 親のHDRBlackCompressionOnをクリアする
                if (BindingOperations.IsDataBound(this, HDRBlackCompressionOnValueProperty))
                {
                    // After the last clear, the SetBindingToData call that follows removes each
                    // label's Content binding and, with no camera set, adds none back.
                    BindingOperations.ClearBinding(this, HDRBlackCompressionOnValueProperty);
                }
                
                //データとのバインディングを解く
                SetBindingToData();

                // 初期化済み状態をクリアする
                IsInitializedControl = false;
            }
        }

        /// <summary>
        /// OverviewControlインターフェイスにコールバックをセットします。
        /// </summary>
        /// <param name="clicked">選択時のコールバック。</param>
        public void SetClickCallback(ClickDelegate clicked)
        {
            // Replaces any earlier callback rather than adding to it, and passing null turns
            // notification off. Uninitialize also clears it, so set it again after
            // re-initializing.
            m_clicked = clicked;
        }

        /// <summary>
        /// OverviewControlの選択を通知します。
        /// </summary>
        private void FireClicked()
        {
            // Does nothing when no callback is set. The callback receives this control, so one
            // shared handler can tell which camera's control was chosen.
            if (m_clicked != null)
            {
                m_clicked(this);
            }
        }

        #region << helper methods >>

        /// <summary>
        /// コントロールのバインディングを設定します。
        /// </summary>
        private void SetBindingToData()
        {
            // Contentとのバインディングを解く
            if (BindingOperations.IsDataBound(HDRBlackOffset, ContentProperty))
            {
                // Existing Content bindings are removed first. This lets Initialize and
                // Uninitialize both call this method without stacking bindings, and stops the
                // labels from following the previous camera's entry.
                BindingOperations.ClearBinding(HDRBlackOffset, ContentProperty);
            }
            if (BindingOperations.IsDataBound(HDRSDRGain, ContentProperty))
            {
                BindingOperations.ClearBinding(HDRSDRGain, ContentProperty);
            }
            // HDRContrast gets only a Content binding. It has no foreground multibinding or value
            // property, so it is never compared with the basis camera.
            if (BindingOperations.IsDataBound(HDRContrast, ContentProperty))
            {
                BindingOperations.ClearBinding(HDRContrast, ContentProperty);
            }
            if (BindingOperations.IsDataBound(HDRTargetWhite, ContentProperty))
            {
                BindingOperations.ClearBinding(HDRTargetWhite, ContentProperty);
            }
            if (BindingOperations.IsDataBound(HDRKneeOn, ContentProperty))
            {
                BindingOperations.ClearBinding(HDRKneeOn, ContentProperty);
            }
            if (BindingOperations.IsDataBound(HDRKneePoint, ContentProperty))
            {
                BindingOperations.ClearBinding(HDRKneePoint, ContentProperty);
            }
            if (BindingOperations.IsDataBound(HDRKneeSlope, ContentProperty))
            {
                BindingOperations.ClearBinding(HDRKneeSlope, ContentProperty);
            }
            if (BindingOperations.IsDataBound(HDRBlackCompressionOn, ContentProperty))
            {
                BindingOperations.ClearBinding(HDRBlackCompressionOn, ContentProperty);
            }



            // HDRブラックオフセット値バインドする
            if (m_cameraNo >= 0 && null != m_cna)
            {
                // Runs only with a non-negative camera number and a value store, and m_cameraNo
                // must then be a valid index into CnaValueArray.
                Binding bnd;
                bnd = new Binding("HdrBlackOffset");
                // The array element is read once, at binding time. Each binding keeps that object
                // as its source, so later replacing the element in the array does not move the
                // binding.
                bnd.Source = m_cna.CnaValueArray[m_cameraNo];
                bnd.Mode = BindingMode.OneWay;
                bnd.Converter = new ShortToBlackOffsetPaintDataConverter();
                BindingOperations.SetBinding(HDRBlackOffset, ContentProperty, bnd);

                bnd = new Binding("HdrSdrGain");
                bnd.Source = m_cna.CnaValueArray[m_cameraNo];
                bnd.Mode = BindingMode.OneWay;
                bnd.Converter = new CnaShortValueToSdrGainPaintDataConverter();
                BindingOperations.SetBinding(HDRSDRGain, ContentProperty, bnd);

                // HDRSDRGain and HDRContrast both read HdrSdrGain and differ only in converter, so
                // one change to that value updates both labels.
                bnd = new Binding("HdrSdrGain");
                bnd.Source = m_cna.CnaValueArray[m_cameraNo];
                bnd.Mode = BindingMode.OneWay;
                bnd.Converter = new CnaShortValueToHdrContrastPaintDataConverter();
                BindingOperations.SetBinding(HDRContrast, ContentProperty, bnd);

                bnd = new Binding("HdrTargetWhite");
                bnd.Source = m_cna.CnaValueArray[m_cameraNo];
                bnd.Mode = BindingMode.OneWay;
                bnd.Converter = new ShortToHdrTargetWhiteDataConverter();
                BindingOperations.SetBinding(HDRTargetWhite, ContentProperty, bnd);

                // SetBasisValue casts each compared label's Content to string. Because of that,
                // these converters must yield a string or null for the labels that take part in
                // comparison.
                bnd = new Binding("HdrKneeOn");
                bnd.Source = m_cna.CnaValueArray[m_cameraNo];
                bnd.Mode = BindingMode.OneWay;
                bnd.Converter = new CnaBoolValueToStringConverter();
                BindingOperations.SetBinding(HDRKneeOn, ContentProperty, bnd);

                // Knee point and knee slope share ShortToNormalPaintDataConverter but read
                // separate values.
                bnd = new Binding("HdrKneePoint");
                bnd.Source = m_cna.CnaValueArray[m_cameraNo];
                bnd.Mode = BindingMode.OneWay;
                bnd.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(HDRKneePoint, ContentProperty, bnd);

                bnd = new Binding("HdrKneeSlope");
                bnd.Source = m_cna.CnaValueArray[m_cameraNo];
                bnd.Mode = BindingMode.OneWay;
                bnd.Converter = new ShortToNormalPaintDataConverter();
                BindingOperations.SetBinding(HDRKneeSlope, ContentProperty, bnd);

                bnd = new Binding("HdrBlackCompressionOn");
                bnd.Source = m_cna.CnaValueArray[m_cameraNo];
                bnd.Mode = BindingMode.OneWay;
                bnd.Converter = new CnaBoolValueToStringConverter();
                BindingOperations.SetBinding(HDRBlackCompressionOn, ContentProperty, bnd);


            }
        }

        /// <summary>
        /// 比較基準カメラ番号の変更時のコールバック。
        /// </summary>
        private static void OnBasisCameraNoChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Runs whenever the BasisCameraNo bound from the panel changes. Examples are the
            // initial binding in Initialize and later selections on the panel.
            MsuOverviewAbsoluteHDROperationControl ctrl = (MsuOverviewAbsoluteHDROperationControl)obj;
            // 古い値と比較する。
            int value = (int)obj.GetValue(BasisCameraNoProperty);
            // Reads the current value and compares it with the cached field rather than using the
            // event's old value. For example, if the panel moves the basis from 2 to 3, the
            // control with CameraNo 3 caches 3 and pushes all seven texts. The control with
            // CameraNo 2 only caches 3 and stops pushing.
            if (ctrl.m_basisCameraNo != value)
            {
                // 新しい値をセットする。
                ctrl.m_basisCameraNo = value;

                // 比較値をセットする
                ctrl.SetBasisValue(null);

            }
        }

        /// <summary>
        /// 比較基準値をセットする
        /// </summary>
        /// <param name="index">セットする値の位置を示すGlobalIndex。</param>
        private void SetBasisValue(int? index)
        {
            // With no panel (before Initialize or after Uninitialize) there is nothing to update,
            // so the call returns without effect.
            if (null != m_panel)
            {
            // Only the basis camera's control writes, and the others are just coloured by their
            // foreground bindings. With basis 2, a knee-point change on camera 2 updates
            // BasisValueHDRKneePoint, while the same change on camera 5 writes nothing.
            if (m_basisCameraNo == this.m_cameraNo)
            {
                // A null index, passed by OnBasisCameraNoChanged, writes all seven settings. A
                // GlobalIndex writes only the setting whose value property changed.
                if (null == index || index == HDRBlackOffsetValueProperty.GlobalIndex)
                {
                    ((MsuOverviewAbsoluteHDROperationPanelControl)m_panel).BasisValueHDRBlackOffset = (string)HDRBlackOffset.Content;
                }
                // Each write casts m_panel to MsuOverviewAbsoluteHDROperationPanelControl and the
                // label's Content to string. Any other IOverviewPanel type or non-string content
                // throws InvalidCastException once this control is the basis.
                if (null == index || index == HDRSDRGainValueProperty.GlobalIndex)
                {
                    ((MsuOverviewAbsoluteHDROperationPanelControl)m_panel).BasisValueHDRSDRGain = (string)HDRSDRGain.Content;
                }
                if (null == index || index == HDRTargetWhiteValueProperty.GlobalIndex)
                {
                    ((MsuOverviewAbsoluteHDROperationPanelControl)m_panel).BasisValueHDRTargetWhite = (string)HDRTargetWhite.Content;
                }
                if (null == index || index == HDRKneeOnValueProperty.GlobalIndex)
                {
                    ((MsuOverviewAbsoluteHDROperationPanelControl)m_panel).BasisValueHDRKneeOn = (string)HDRKneeOn.Content;
                }
                if (null == index || index == HDRKneePointValueProperty.GlobalIndex)
                {
                    ((MsuOverviewAbsoluteHDROperationPanelControl)m_panel).BasisValueHDRKneePoint = (string)HDRKneePoint.Content;
                }
                if (null == index || index == HDRKneeSlopeValueProperty.GlobalIndex)
                {
                    ((MsuOverviewAbsoluteHDROperationPanelControl)m_panel).BasisValueHDRKneeSlope = (string)HDRKneeSlope.Content;
                }
                // Black compression is the last of the seven settings that are copied, so
                // HDRContrast never reaches the panel.
                if (null == index || index == HDRBlackCompressionOnValueProperty.GlobalIndex)
                {
                    ((MsuOverviewAbsoluteHDROperationPanelControl)m_panel).BasisValueHDRBlackCompressionOn = (string)HDRBlackCompressionOn.Content;
                }
                
            }
        }
        }
        #endregion << helper methods >> 

        #region << command callback >>

        /// <summary>
        /// The preview event fires for a left-button release anywhere in the control, including
        /// over a child label, before the children see it. Selection is therefore reported for
        /// clicks on any part of the control.
        /// </summary>
        private void UserControl_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // 選択状態を通知する。
            FireClicked();

            // Marking the event handled means children and ancestors do not get this release
            // through their ordinary handlers. A click therefore causes only the selection
            // callback.
            e.Handled = true;
        }

        #endregion << command callback >>
    }
}
