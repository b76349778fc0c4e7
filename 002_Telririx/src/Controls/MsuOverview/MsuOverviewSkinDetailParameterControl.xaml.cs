/*
 * Binds a row of radio and analog items to one camera's skin-detail values and turns operator
 * input into commands through a shared Cnalib. Initialize stores that library, disables every item
 * and hides its label. SetCameraNo drops the old bindings and, through a thread-pool hop back to
 * the Dispatcher, binds each item's state or text and its enablement to the chosen CnaValueArray
 * entry. Uninitialize clears the library and selects no camera. Handlers send REL, ABS or CLEAR
 * commands; ClearPanel clears every analog value after confirmation, and CopyPanel packs the
 * camera's valid values into 61-byte buffers and resends them to other connected cameras.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Threading;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.CommandPanelIF;
using Telririx.Common.MsuConverter;
using CnaClassLibrary = Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewSkinDetailParameterControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewSkinDetailParameterControl : UserControl, ICommandPanel
    {
        /// <summary>
        /// Library instance handed in by Initialize and set back to null by Uninitialize. Every
        /// click handler, the binding code and CopyPanel read through it, so they depend on
        /// Initialize having run before any item event or panel action arrives.
        /// </summary>
        private Cnalib m_cna = null;

        /// <summary>
        /// Guards Initialize and Uninitialize so each does its work once per cycle: true after
        /// Initialize, false again after Uninitialize. The internal setter lets only code in this
        /// assembly change it from outside the class.
        /// </summary>
        public Boolean IsInitializedPrmCtrl { get; internal set; }

        /// <summary>
        /// Index into m_cna.CnaValueArray for the camera being shown; -1 selects none. The queued
        /// binding work and AddBindingCollection read this field at the
        /// moment they run rather than a value captured earlier, so a later SetCameraNo call
        /// changes what they use.
        /// </summary>
        private Int32 m_cameraNo = -1;    // 操作対象のカメラ番号

        /// <summary>
        /// スキンデテールパネルを生成します
        /// </summary>
        public MsuOverviewSkinDetailParameterControl()
        {
            // Builds the items declared in the XAML and connects their RadioButtonClick,
            // ChangeRel, ChangeAbs and Clear events to the handlers below by name, so renaming a
            // handler here needs the same change in the XAML.
            InitializeComponent();
        }

        /// <summary>
        /// スキンデテールパネルを再表示用に初期化します。
        /// </summary>
        /// <param name="cna">カメラネットワークアクセスライブラリ</param>
        public void Initialize(Cnalib cna)
        {
            // A second call while already initialized is ignored, cna argument included, so moving
            // to another library instance requires Uninitialize first.
            if (!this.IsInitializedPrmCtrl)
            {
                // Must be stored before SetCameraNo selects a camera, since the bindings built
                // there and every handler read from this field.
                m_cna = cna;

                // All twenty items start disabled and stay so until SetCameraNo selects a camera
                // and its queued work attaches an enable multi-binding to each one.
                btnNaturalSkinDetail.Enable = false;
                btnSkinDetail.Enable = false;

                btnSkinDetail1.Enable = false;
                Level1.Enable = false;
                Phase1.Enable = false;
                Width1.Enable = false;
                Saturation1.Enable = false;

                btnSkinDetail2.Enable = false;
                Level2.Enable = false;
                Phase2.Enable = false;
                Width2.Enable = false;
                Saturation2.Enable = false;

                btnSkinDetail3.Enable = false;
                Level3.Enable = false;
                Phase3.Enable = false;
                Width3.Enable = false;
                Saturation3.Enable = false;

                btnZoomLinkOn.Enable = false;
                ZoomLinkTele.Enable = false;
                ZoomLinkWide.Enable = false;

                // Hides every item's caption: radio items through LabelVisibility, analog items
                // through their LabelControl. Collapsed also gives up the layout space, so the
                // horizontal StackPanel packs the items without caption gaps.
                btnNaturalSkinDetail.LabelVisibility = Visibility.Collapsed;
                btnSkinDetail.LabelVisibility = Visibility.Collapsed;

                btnSkinDetail1.LabelVisibility = Visibility.Collapsed;
                Level1.LabelControl.Visibility = Visibility.Collapsed;
                Phase1.LabelControl.Visibility = Visibility.Collapsed;
                Width1.LabelControl.Visibility = Visibility.Collapsed;
                Saturation1.LabelControl.Visibility = Visibility.Collapsed;

                btnSkinDetail2.LabelVisibility = Visibility.Collapsed;
                Level2.LabelControl.Visibility = Visibility.Collapsed;
                Phase2.LabelControl.Visibility = Visibility.Collapsed;
                Width2.LabelControl.Visibility = Visibility.Collapsed;
                Saturation2.LabelControl.Visibility = Visibility.Collapsed;

                btnSkinDetail3.LabelVisibility = Visibility.Collapsed;
                Level3.LabelControl.Visibility = Visibility.Collapsed;
                Phase3.LabelControl.Visibility = Visibility.Collapsed;
                Width3.LabelControl.Visibility = Visibility.Collapsed;
                Saturation3.LabelControl.Visibility = Visibility.Collapsed;

                btnZoomLinkOn.LabelVisibility = Visibility.Collapsed;
                ZoomLinkTele.LabelControl.Visibility = Visibility.Collapsed;
                ZoomLinkWide.LabelControl.Visibility = Visibility.Collapsed;

                // Set last, after the items are configured; from here on further Initialize calls
                // do nothing until Uninitialize resets it.
                this.IsInitializedPrmCtrl = true;
            }
        }

        /// <summary>
        /// スキンデテールパネルを非表示用に初期化します。
        /// </summary>
        public void Uninitialize()
        {
            // Does nothing unless a matching Initialize has run; a second call in a row returns at
            // once.
            if (this.IsInitializedPrmCtrl)
            {
                // Cleared before SetCameraNo(-1). The work that call queues touches m_cna only
                // when m_cameraNo is non-negative, and that call itself sets it to -1 first, so
                // the null is not read there.
                m_cna = null;

                // Disables all items and removes every binding to the previous camera's entry, so
                // nothing keeps tracking that camera once the panel is hidden.
                SetCameraNo(-1);

                // Reset so the next Initialize runs its full setup again, including taking a new
                // library instance.
                this.IsInitializedPrmCtrl = false;
            }
        }

        /// <summary>
        /// カメラネットワークアクセスライブラリ取得
        /// </summary>
        /// <returns>カメラネットワークアクセスライブラリ</returns>
        public Cnalib GetCna()
        {
            // Returns whatever Initialize stored, which is null before Initialize and after
            // Uninitialize.
            return m_cna;
        }

        /// <summary>
        /// プロジェクト品番に合ったパネル名文字列取得
        /// </summary>
        /// <returns>パネル名文字列</returns>
        public string GetPanelName()
        {
            // Fixed text, independent of the camera selected or of initialization.
            return "Skin Detail";
        }

        /// <summary>
        /// Returns the same PanelId member on every call, whatever the initialization state or
        /// selected camera.
        /// </summary>
        public Telririx.Common.CommandPanelIF.PanelId GetPanelId()
        {
            return Telririx.Common.CommandPanelIF.PanelId.PI_OVERVIEW_SKIN_DETAIL;
        }

        /// <summary>
        /// 操作カメラのカメラ番号取得
        /// </summary>
        /// <returns>操作対象のカメラ番号(0～9)</returns>
        public Int32 GetCameraNo()
        {
            // Returns -1 while no camera is selected, which includes every moment after
            // Uninitialize.
            return this.m_cameraNo;
        }

        /// <summary>
        /// 操作カメラのカメラ番号設定
        /// </summary>
        /// <param name="cameraNo">操作対象のカメラ番号(0～9)。-1を指定した場合操作対象無しとなります。</param>
        public void SetCameraNo(Int32 cameraNo)
        {
            // Stored first because the queued binding work reads the field later, not this
            // parameter: the value in m_cameraNo when the Dispatcher runs the delegate decides
            // which camera gets bound. Passing -1 leaves every item disabled and unbound.
            m_cameraNo = cameraNo;

            // Every item's Enable is forced to false first, covering the gap until the queued work
            // attaches new enable bindings; with -1 this disabled state is final.
            btnNaturalSkinDetail.Enable = false;
            btnSkinDetail.Enable = false;

            btnSkinDetail1.Enable = false;
            Level1.Enable = false;
            Phase1.Enable = false;
            Width1.Enable = false;
            Saturation1.Enable = false;

            btnSkinDetail2.Enable = false;
            Level2.Enable = false;
            Phase2.Enable = false;
            Width2.Enable = false;
            Saturation2.Enable = false;

            btnSkinDetail3.Enable = false;
            Level3.Enable = false;
            Phase3.Enable = false;
            Width3.Enable = false;
            Saturation3.Enable = false;

            btnZoomLinkOn.Enable = false;
            ZoomLinkTele.Enable = false;
            ZoomLinkWide.Enable = false;


            // Each item may carry two bindings from a previous camera: State (radio items) or the
            // inner TextBox's Text (analog items), plus the Enable multi-binding. IsDataBound lets
            // the first call, with nothing bound yet, skip each removal.
            if (BindingOperations.IsDataBound(btnNaturalSkinDetail, MsuRadioItem.MsuRadioItemControl.StateProperty))
                BindingOperations.ClearBinding(btnNaturalSkinDetail, MsuRadioItem.MsuRadioItemControl.StateProperty);
            if (BindingOperations.IsDataBound(btnNaturalSkinDetail, MsuRadioItem.MsuRadioItemControl.EnableProperty))
                BindingOperations.ClearBinding(btnNaturalSkinDetail, MsuRadioItem.MsuRadioItemControl.EnableProperty);
            if (BindingOperations.IsDataBound(btnSkinDetail, MsuRadioItem.MsuRadioItemControl.StateProperty))
                BindingOperations.ClearBinding(btnSkinDetail, MsuRadioItem.MsuRadioItemControl.StateProperty);
            if (BindingOperations.IsDataBound(btnSkinDetail, MsuRadioItem.MsuRadioItemControl.EnableProperty))
                BindingOperations.ClearBinding(btnSkinDetail, MsuRadioItem.MsuRadioItemControl.EnableProperty);


            // Area 1: the switch's State and Enable, then for each analog item the Text of its
            // TextBoxControl and the item's own Enable. The text binding lives on the inner
            // TextBox, so it has to be cleared there and not on the item.
            if (BindingOperations.IsDataBound(btnSkinDetail1, MsuRadioItem.MsuRadioItemControl.StateProperty))
                BindingOperations.ClearBinding(btnSkinDetail1, MsuRadioItem.MsuRadioItemControl.StateProperty);
            if (BindingOperations.IsDataBound(btnSkinDetail1, MsuRadioItem.MsuRadioItemControl.EnableProperty))
                BindingOperations.ClearBinding(btnSkinDetail1, MsuRadioItem.MsuRadioItemControl.EnableProperty);
            if (BindingOperations.IsDataBound(Level1.TextBoxControl, TextBox.TextProperty))
                BindingOperations.ClearBinding(Level1.TextBoxControl, TextBox.TextProperty);
            if (BindingOperations.IsDataBound(Level1, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
                BindingOperations.ClearBinding(Level1, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            if (BindingOperations.IsDataBound(Phase1.TextBoxControl, TextBox.TextProperty))
                BindingOperations.ClearBinding(Phase1.TextBoxControl, TextBox.TextProperty);
            if (BindingOperations.IsDataBound(Phase1, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
                BindingOperations.ClearBinding(Phase1, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            if (BindingOperations.IsDataBound(Width1.TextBoxControl, TextBox.TextProperty))
                BindingOperations.ClearBinding(Width1.TextBoxControl, TextBox.TextProperty);
            if (BindingOperations.IsDataBound(Width1, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
                BindingOperations.ClearBinding(Width1, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            if (BindingOperations.IsDataBound(Saturation1.TextBoxControl, TextBox.TextProperty))
                BindingOperations.ClearBinding(Saturation1.TextBoxControl, TextBox.TextProperty);
            if (BindingOperations.IsDataBound(Saturation1, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
                BindingOperations.ClearBinding(Saturation1, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);


            // Area 2 gets the same removals in the same order as area 1.
            if (BindingOperations.IsDataBound(btnSkinDetail2, MsuRadioItem.MsuRadioItemControl.StateProperty))
                BindingOperations.ClearBinding(btnSkinDetail2, MsuRadioItem.MsuRadioItemControl.StateProperty);
            if (BindingOperations.IsDataBound(btnSkinDetail2, MsuRadioItem.MsuRadioItemControl.EnableProperty))
                BindingOperations.ClearBinding(btnSkinDetail2, MsuRadioItem.MsuRadioItemControl.EnableProperty);
            if (BindingOperations.IsDataBound(Level2.TextBoxControl, TextBox.TextProperty))
                BindingOperations.ClearBinding(Level2.TextBoxControl, TextBox.TextProperty);
            if (BindingOperations.IsDataBound(Level2, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
                BindingOperations.ClearBinding(Level2, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            if (BindingOperations.IsDataBound(Phase2.TextBoxControl, TextBox.TextProperty))
                BindingOperations.ClearBinding(Phase2.TextBoxControl, TextBox.TextProperty);
            if (BindingOperations.IsDataBound(Phase2, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
                BindingOperations.ClearBinding(Phase2, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            if (BindingOperations.IsDataBound(Width2.TextBoxControl, TextBox.TextProperty))
                BindingOperations.ClearBinding(Width2.TextBoxControl, TextBox.TextProperty);
            if (BindingOperations.IsDataBound(Width2, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
                BindingOperations.ClearBinding(Width2, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            if (BindingOperations.IsDataBound(Saturation2.TextBoxControl, TextBox.TextProperty))
                BindingOperations.ClearBinding(Saturation2.TextBoxControl, TextBox.TextProperty);
            if (BindingOperations.IsDataBound(Saturation2, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
                BindingOperations.ClearBinding(Saturation2, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);


            // Area 3 follows the identical pattern.
            if (BindingOperations.IsDataBound(btnSkinDetail3, MsuRadioItem.MsuRadioItemControl.StateProperty))
                BindingOperations.ClearBinding(btnSkinDetail3, MsuRadioItem.MsuRadioItemControl.StateProperty);
            if (BindingOperations.IsDataBound(btnSkinDetail3, MsuRadioItem.MsuRadioItemControl.EnableProperty))
                BindingOperations.ClearBinding(btnSkinDetail3, MsuRadioItem.MsuRadioItemControl.EnableProperty);
            if (BindingOperations.IsDataBound(Level3.TextBoxControl, TextBox.TextProperty))
                BindingOperations.ClearBinding(Level3.TextBoxControl, TextBox.TextProperty);
            if (BindingOperations.IsDataBound(Level3, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
                BindingOperations.ClearBinding(Level3, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            if (BindingOperations.IsDataBound(Phase3.TextBoxControl, TextBox.TextProperty))
                BindingOperations.ClearBinding(Phase3.TextBoxControl, TextBox.TextProperty);
            if (BindingOperations.IsDataBound(Phase3, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
                BindingOperations.ClearBinding(Phase3, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            if (BindingOperations.IsDataBound(Width3.TextBoxControl, TextBox.TextProperty))
                BindingOperations.ClearBinding(Width3.TextBoxControl, TextBox.TextProperty);
            if (BindingOperations.IsDataBound(Width3, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
                BindingOperations.ClearBinding(Width3, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            if (BindingOperations.IsDataBound(Saturation3.TextBoxControl, TextBox.TextProperty))
                BindingOperations.ClearBinding(Saturation3.TextBoxControl, TextBox.TextProperty);
            if (BindingOperations.IsDataBound(Saturation3, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
                BindingOperations.ClearBinding(Saturation3, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);


            // The zoom-link switch and its tele and wide values close the clearing pass; every
            // binding the queued work creates below has a matching removal in this pass, which
            // keeps a camera change from leaving old bindings behind.
            if (BindingOperations.IsDataBound(btnZoomLinkOn, MsuRadioItem.MsuRadioItemControl.StateProperty))
                BindingOperations.ClearBinding(btnZoomLinkOn, MsuRadioItem.MsuRadioItemControl.StateProperty);
            if (BindingOperations.IsDataBound(btnZoomLinkOn, MsuRadioItem.MsuRadioItemControl.EnableProperty))
                BindingOperations.ClearBinding(btnZoomLinkOn, MsuRadioItem.MsuRadioItemControl.EnableProperty);
            if (BindingOperations.IsDataBound(ZoomLinkTele.TextBoxControl, TextBox.TextProperty))
                BindingOperations.ClearBinding(ZoomLinkTele.TextBoxControl, TextBox.TextProperty);
            if (BindingOperations.IsDataBound(ZoomLinkTele, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
                BindingOperations.ClearBinding(ZoomLinkTele, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);
            if (BindingOperations.IsDataBound(ZoomLinkWide.TextBoxControl, TextBox.TextProperty))
                BindingOperations.ClearBinding(ZoomLinkWide.TextBoxControl, TextBox.TextProperty);
            if (BindingOperations.IsDataBound(ZoomLinkWide, MsuAnalogItem.MsuAnalogItemControl.EnableProperty))
                BindingOperations.ClearBinding(ZoomLinkWide, MsuAnalogItem.MsuAnalogItemControl.EnableProperty);

            // The new bindings are not built inside this call: SetCameraNo returns with the items
            // disabled and unbound, and the bindings appear once the Dispatcher runs the delegate.
            // The binding calls themselves have to run on the Dispatcher's thread, because WPF
            // objects may only be touched by the thread that created them.
            ThreadPool.QueueUserWorkItem((obj) =>
            {
                // Dispatcher.Invoke blocks the pool thread until the delegate has finished on the
                // UI thread; the pool thread does nothing else, so the net effect is to defer the
                // binding work past the current call.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // m_cameraNo is read here, at dispatch time. After SetCameraNo(-1) nothing is
                    // bound. With two quick calls for cameras 3 then 5, both queued delegates can
                    // see 5 and bind camera 5 twice; the second SetBinding on each property
                    // replaces the first.
                    if (m_cameraNo >= 0)
                    {
                        #region Skindetail.NaturalSkinDetail
                        // Each parameter gets a OneWay binding from the selected camera's entry to
                        // what the item shows. For switches the named property feeds State through
                        // CnaBoolValueToRadioStateConverter. OneWay means the item follows the
                        // entry and nothing flows back; a click reaches the camera only through
                        // the handler's command.
                        Binding cardStatusBind = new Binding("SkindetailNaturalSkinDetailOn");
                        // The source is the entry object itself, so the path resolves against that
                        // one camera; showing another camera needs new bindings, which is why
                        // SetCameraNo rebuilds all of them.
                        cardStatusBind.Source = m_cna.CnaValueArray[m_cameraNo];
                        cardStatusBind.Mode = BindingMode.OneWay;
                        cardStatusBind.Converter = new CnaBoolValueToRadioStateConverter();
                        BindingOperations.SetBinding(this.btnNaturalSkinDetail, MsuRadioItem.MsuRadioItemControl.StateProperty, cardStatusBind);

                        // Enablement combines six sources into the item's Enable through
                        // EnableMultiValueConverter: five camera-wide status values from
                        // AddBindingCollection plus this parameter. A multi-binding converter
                        // receives its values positionally, in the order the bindings were added.
                        MultiBinding multiEnableBind1 = new MultiBinding();
                        Collection<BindingBase> bindingList1 = multiEnableBind1.Bindings;
                        // Adds Connect, CameraPower, ReservePanelActive, Parallel and
                        // ReserveIrisMbActive, then SkindetailNaturalSkinDetailOn last, so the
                        // parameter's own value arrives at index 5 of the converter's values
                        // array.
                        AddBindingCollection(bindingList1, "SkindetailNaturalSkinDetailOn");
                        // A new converter instance per binding, so no converter object is shared
                        // between items.
                        multiEnableBind1.Converter = new EnableMultiValueConverter();
                        multiEnableBind1.Mode = BindingMode.OneWay;
                        // Attaching the multi-binding replaces the local false set earlier in
                        // SetCameraNo, so from here the item's enablement tracks the camera's
                        // status values.
                        BindingOperations.SetBinding(this.btnNaturalSkinDetail, MsuRadioItem.MsuRadioItemControl.EnableProperty, multiEnableBind1);
                        #endregion

                        #region Skindetail.SkinDetail
                        // Same two-binding pattern for the skin detail switch: State from
                        // SkindetailSkinDetailOn, Enable from the status values plus that
                        // property.
                        Binding cardStatusBind2 = new Binding("SkindetailSkinDetailOn");
                        cardStatusBind2.Source = m_cna.CnaValueArray[m_cameraNo];
                        cardStatusBind2.Mode = BindingMode.OneWay;
                        cardStatusBind2.Converter = new CnaBoolValueToRadioStateConverter();
                        BindingOperations.SetBinding(this.btnSkinDetail, MsuRadioItem.MsuRadioItemControl.StateProperty, cardStatusBind2);

                        MultiBinding multiEnableBind2 = new MultiBinding();
                        Collection<BindingBase> bindingList2 = multiEnableBind2.Bindings;
                        AddBindingCollection(bindingList2, "SkindetailSkinDetailOn");
                        multiEnableBind2.Converter = new EnableMultiValueConverter();
                        multiEnableBind2.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.btnSkinDetail, MsuRadioItem.MsuRadioItemControl.EnableProperty, multiEnableBind2);
                        #endregion

                        #region Skindetail1.SkinDetailChOn
                        // Area 1 on/off switch; its enable multi-binding ends with
                        // Skindetail1SkinDetailChOn, the same path its State uses.
                        Binding cardStatusBind3 = new Binding("Skindetail1SkinDetailChOn");
                        cardStatusBind3.Source = m_cna.CnaValueArray[m_cameraNo];
                        cardStatusBind3.Mode = BindingMode.OneWay;
                        cardStatusBind3.Converter = new CnaBoolValueToRadioStateConverter();
                        BindingOperations.SetBinding(this.btnSkinDetail1, MsuRadioItem.MsuRadioItemControl.StateProperty, cardStatusBind3);

                        MultiBinding multiEnableBind3 = new MultiBinding();
                        Collection<BindingBase> bindingList3 = multiEnableBind3.Bindings;
                        AddBindingCollection(bindingList3, "Skindetail1SkinDetailChOn");
                        multiEnableBind3.Converter = new EnableMultiValueConverter();
                        multiEnableBind3.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.btnSkinDetail1, MsuRadioItem.MsuRadioItemControl.EnableProperty, multiEnableBind3);
                        #endregion

                        #region Skindetail1.Level
                        // Analog values bind to the Text of the item's inner TextBox rather than
                        // to the item, and the converter turns the entry's value into display
                        // text. Level uses ShortToNormalPaintDataConverter in all three areas.
                        Binding cardStatusBind4 = new Binding("Skindetail1Level");
                        cardStatusBind4.Source = m_cna.CnaValueArray[m_cameraNo];
                        cardStatusBind4.Mode = BindingMode.OneWay;
                        cardStatusBind4.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(this.Level1.TextBoxControl, TextBox.TextProperty, cardStatusBind4);

                        MultiBinding multiEnableBind4 = new MultiBinding();
                        Collection<BindingBase> bindingList4 = multiEnableBind4.Bindings;
                        AddBindingCollection(bindingList4, "Skindetail1Level");
                        multiEnableBind4.Converter = new EnableMultiValueConverter();
                        multiEnableBind4.Mode = BindingMode.OneWay;
                        // The enable binding targets the analog item itself, not its TextBox,
                        // matching where SetCameraNo clears it.
                        BindingOperations.SetBinding(this.Level1, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiEnableBind4);
                        #endregion

                        #region Skindetail1.Phase
                        // The converter is chosen per kind of value and repeats across areas:
                        // Phase uses ShortToAbsPPhasePaintDataConverter in areas 1, 2 and 3.
                        Binding cardStatusBind5 = new Binding("Skindetail1Phase");
                        cardStatusBind5.Source = m_cna.CnaValueArray[m_cameraNo];
                        cardStatusBind5.Mode = BindingMode.OneWay;
                        cardStatusBind5.Converter = new ShortToAbsPPhasePaintDataConverter();
                        BindingOperations.SetBinding(this.Phase1.TextBoxControl, TextBox.TextProperty, cardStatusBind5);

                        MultiBinding multiEnableBind5 = new MultiBinding();
                        Collection<BindingBase> bindingList5 = multiEnableBind5.Bindings;
                        AddBindingCollection(bindingList5, "Skindetail1Phase");
                        multiEnableBind5.Converter = new EnableMultiValueConverter();
                        multiEnableBind5.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.Phase1, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiEnableBind5);
                        #endregion

                        #region Skindetail1.Width
                        // Width uses ShortToRelPPhasePaintDataConverter in all three areas.
                        Binding cardStatusBind6 = new Binding("Skindetail1Width");
                        cardStatusBind6.Source = m_cna.CnaValueArray[m_cameraNo];
                        cardStatusBind6.Mode = BindingMode.OneWay;
                        cardStatusBind6.Converter = new ShortToRelPPhasePaintDataConverter();
                        BindingOperations.SetBinding(this.Width1.TextBoxControl, TextBox.TextProperty, cardStatusBind6);

                        MultiBinding multiEnableBind6 = new MultiBinding();
                        Collection<BindingBase> bindingList6 = multiEnableBind6.Bindings;
                        AddBindingCollection(bindingList6, "Skindetail1Width");
                        multiEnableBind6.Converter = new EnableMultiValueConverter();
                        multiEnableBind6.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.Width1, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiEnableBind6);
                        #endregion

                        #region Skindetail1.Saturation
                        // Saturation shares Level's converter, ShortToNormalPaintDataConverter.
                        Binding cardStatusBind7 = new Binding("Skindetail1Saturation");
                        cardStatusBind7.Source = m_cna.CnaValueArray[m_cameraNo];
                        cardStatusBind7.Mode = BindingMode.OneWay;
                        cardStatusBind7.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(this.Saturation1.TextBoxControl, TextBox.TextProperty, cardStatusBind7);

                        MultiBinding multiEnableBind7 = new MultiBinding();
                        Collection<BindingBase> bindingList7 = multiEnableBind7.Bindings;
                        AddBindingCollection(bindingList7, "Skindetail1Saturation");
                        multiEnableBind7.Converter = new EnableMultiValueConverter();
                        multiEnableBind7.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.Saturation1, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiEnableBind7);
                        #endregion

                        #region Skindetail2.SkinDetailChOn
                        // Area 2 repeats area 1's five items with Skindetail2 property names. Only
                        // the path strings differ, and WPF reports a wrong path just in its debug
                        // trace, so a mistyped name shows up as an empty or unchanging item rather
                        // than an exception.
                        Binding cardStatusBind8 = new Binding("Skindetail2SkinDetailChOn");
                        cardStatusBind8.Source = m_cna.CnaValueArray[m_cameraNo];
                        cardStatusBind8.Mode = BindingMode.OneWay;
                        cardStatusBind8.Converter = new CnaBoolValueToRadioStateConverter();
                        BindingOperations.SetBinding(this.btnSkinDetail2, MsuRadioItem.MsuRadioItemControl.StateProperty, cardStatusBind8);

                        MultiBinding multiEnableBind8 = new MultiBinding();
                        Collection<BindingBase> bindingList8 = multiEnableBind8.Bindings;
                        AddBindingCollection(bindingList8, "Skindetail2SkinDetailChOn");
                        multiEnableBind8.Converter = new EnableMultiValueConverter();
                        multiEnableBind8.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.btnSkinDetail2, MsuRadioItem.MsuRadioItemControl.EnableProperty, multiEnableBind8);
                        #endregion

                        #region Skindetail2.Level
                        // Area 2 level, bound the same way as area 1's.
                        Binding cardStatusBind9 = new Binding("Skindetail2Level");
                        cardStatusBind9.Source = m_cna.CnaValueArray[m_cameraNo];
                        cardStatusBind9.Mode = BindingMode.OneWay;
                        cardStatusBind9.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(this.Level2.TextBoxControl, TextBox.TextProperty, cardStatusBind9);

                        MultiBinding multiEnableBind9 = new MultiBinding();
                        Collection<BindingBase> bindingList9 = multiEnableBind9.Bindings;
                        AddBindingCollection(bindingList9, "Skindetail2Level");
                        multiEnableBind9.Converter = new EnableMultiValueConverter();
                        multiEnableBind9.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.Level2, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiEnableBind9);
                        #endregion

                        #region Skindetail2.Phase
                        // Area 2 phase, again through the phase converter.
                        Binding cardStatusBind10 = new Binding("Skindetail2Phase");
                        cardStatusBind10.Source = m_cna.CnaValueArray[m_cameraNo];
                        cardStatusBind10.Mode = BindingMode.OneWay;
                        cardStatusBind10.Converter = new ShortToAbsPPhasePaintDataConverter();
                        BindingOperations.SetBinding(this.Phase2.TextBoxControl, TextBox.TextProperty, cardStatusBind10);

                        MultiBinding multiEnableBind10 = new MultiBinding();
                        Collection<BindingBase> bindingList10 = multiEnableBind10.Bindings;
                        AddBindingCollection(bindingList10, "Skindetail2Phase");
                        multiEnableBind10.Converter = new EnableMultiValueConverter();
                        multiEnableBind10.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.Phase2, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiEnableBind10);
                        #endregion

                        #region Skindetail2.Width
                        // Area 2 width through the width converter.
                        Binding cardStatusBind11 = new Binding("Skindetail2Width");
                        cardStatusBind11.Source = m_cna.CnaValueArray[m_cameraNo];
                        cardStatusBind11.Mode = BindingMode.OneWay;
                        cardStatusBind11.Converter = new ShortToRelPPhasePaintDataConverter();
                        BindingOperations.SetBinding(this.Width2.TextBoxControl, TextBox.TextProperty, cardStatusBind11);

                        MultiBinding multiEnableBind11 = new MultiBinding();
                        Collection<BindingBase> bindingList11 = multiEnableBind11.Bindings;
                        AddBindingCollection(bindingList11, "Skindetail2Width");
                        multiEnableBind11.Converter = new EnableMultiValueConverter();
                        multiEnableBind11.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.Width2, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiEnableBind11);
                        #endregion

                        #region Skindetail2.Saturation
                        // Area 2 saturation through the shared level/saturation converter.
                        Binding cardStatusBind12 = new Binding("Skindetail2Saturation");
                        cardStatusBind12.Source = m_cna.CnaValueArray[m_cameraNo];
                        cardStatusBind12.Mode = BindingMode.OneWay;
                        cardStatusBind12.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(this.Saturation2.TextBoxControl, TextBox.TextProperty, cardStatusBind12);

                        MultiBinding multiEnableBind12 = new MultiBinding();
                        Collection<BindingBase> bindingList12 = multiEnableBind12.Bindings;
                        AddBindingCollection(bindingList12, "Skindetail2Saturation");
                        multiEnableBind12.Converter = new EnableMultiValueConverter();
                        multiEnableBind12.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.Saturation2, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiEnableBind12);
                        #endregion

                        #region Skindetail3.SkinDetailChOn
                        // Area 3 repeats the pattern with Skindetail3 property names.
                        Binding cardStatusBind13 = new Binding("Skindetail3SkinDetailChOn");
                        cardStatusBind13.Source = m_cna.CnaValueArray[m_cameraNo];
                        cardStatusBind13.Mode = BindingMode.OneWay;
                        cardStatusBind13.Converter = new CnaBoolValueToRadioStateConverter();
                        BindingOperations.SetBinding(this.btnSkinDetail3, MsuRadioItem.MsuRadioItemControl.StateProperty, cardStatusBind13);

                        MultiBinding multiEnableBind13 = new MultiBinding();
                        Collection<BindingBase> bindingList13 = multiEnableBind13.Bindings;
                        AddBindingCollection(bindingList13, "Skindetail3SkinDetailChOn");
                        multiEnableBind13.Converter = new EnableMultiValueConverter();
                        multiEnableBind13.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.btnSkinDetail3, MsuRadioItem.MsuRadioItemControl.EnableProperty, multiEnableBind13);
                        #endregion

                        #region Skindetail3.Level
                        // Area 3 level.
                        Binding cardStatusBind14 = new Binding("Skindetail3Level");
                        cardStatusBind14.Source = m_cna.CnaValueArray[m_cameraNo];
                        cardStatusBind14.Mode = BindingMode.OneWay;
                        cardStatusBind14.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(this.Level3.TextBoxControl, TextBox.TextProperty, cardStatusBind14);

                        MultiBinding multiEnableBind14 = new MultiBinding();
                        Collection<BindingBase> bindingList14 = multiEnableBind14.Bindings;
                        AddBindingCollection(bindingList14, "Skindetail3Level");
                        multiEnableBind14.Converter = new EnableMultiValueConverter();
                        multiEnableBind14.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.Level3, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiEnableBind14);
                        #endregion

                        #region Skindetail3.Phase
                        // Area 3 phase.
                        Binding cardStatusBind15 = new Binding("Skindetail3Phase");
                        cardStatusBind15.Source = m_cna.CnaValueArray[m_cameraNo];
                        cardStatusBind15.Mode = BindingMode.OneWay;
                        cardStatusBind15.Converter = new ShortToAbsPPhasePaintDataConverter();
                        BindingOperations.SetBinding(this.Phase3.TextBoxControl, TextBox.TextProperty, cardStatusBind15);

                        MultiBinding multiEnableBind15 = new MultiBinding();
                        Collection<BindingBase> bindingList15 = multiEnableBind15.Bindings;
                        AddBindingCollection(bindingList15, "Skindetail3Phase");
                        multiEnableBind15.Converter = new EnableMultiValueConverter();
                        multiEnableBind15.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.Phase3, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiEnableBind15);
                        #endregion

                        #region Skindetail3.Width
                        // Area 3 width.
                        Binding cardStatusBind16 = new Binding("Skindetail3Width");
                        cardStatusBind16.Source = m_cna.CnaValueArray[m_cameraNo];
                        cardStatusBind16.Mode = BindingMode.OneWay;
                        cardStatusBind16.Converter = new ShortToRelPPhasePaintDataConverter();
                        BindingOperations.SetBinding(this.Width3.TextBoxControl, TextBox.TextProperty, cardStatusBind16);

                        MultiBinding multiEnableBind16 = new MultiBinding();
                        Collection<BindingBase> bindingList16 = multiEnableBind16.Bindings;
                        AddBindingCollection(bindingList16, "Skindetail3Width");
                        multiEnableBind16.Converter = new EnableMultiValueConverter();
                        multiEnableBind16.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.Width3, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiEnableBind16);
                        #endregion

                        #region Skindetail3.Saturation
                        // Area 3 saturation, the last of the area values.
                        Binding cardStatusBind17 = new Binding("Skindetail3Saturation");
                        cardStatusBind17.Source = m_cna.CnaValueArray[m_cameraNo];
                        cardStatusBind17.Mode = BindingMode.OneWay;
                        cardStatusBind17.Converter = new ShortToNormalPaintDataConverter();
                        BindingOperations.SetBinding(this.Saturation3.TextBoxControl, TextBox.TextProperty, cardStatusBind17);

                        MultiBinding multiEnableBind17 = new MultiBinding();
                        Collection<BindingBase> bindingList17 = multiEnableBind17.Bindings;
                        AddBindingCollection(bindingList17, "Skindetail3Saturation");
                        multiEnableBind17.Converter = new EnableMultiValueConverter();
                        multiEnableBind17.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.Saturation3, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiEnableBind17);
                        #endregion

                        #region Skindetail.ZoomLinkOn
                        // Zoom link switch, bound like the other switches with the radio-state
                        // converter.
                        Binding cardStatusBind18 = new Binding("SkindetailZoomLinkOn");
                        cardStatusBind18.Source = m_cna.CnaValueArray[m_cameraNo];
                        cardStatusBind18.Mode = BindingMode.OneWay;
                        cardStatusBind18.Converter = new CnaBoolValueToRadioStateConverter();
                        BindingOperations.SetBinding(this.btnZoomLinkOn, MsuRadioItem.MsuRadioItemControl.StateProperty, cardStatusBind18);

                        MultiBinding multiEnableBind18 = new MultiBinding();
                        Collection<BindingBase> bindingList18 = multiEnableBind18.Bindings;
                        AddBindingCollection(bindingList18, "SkindetailZoomLinkOn");
                        multiEnableBind18.Converter = new EnableMultiValueConverter();
                        multiEnableBind18.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.btnZoomLinkOn, MsuRadioItem.MsuRadioItemControl.EnableProperty, multiEnableBind18);
                        #endregion

                        #region Skindetail.ZoomLinkTele
                        // Tele and wide values use ShortToRelPlusPaintDataConverter, the one
                        // converter in this panel that no area value shares.
                        Binding cardStatusBind19 = new Binding("SkindetailZoomLinkTele");
                        cardStatusBind19.Source = m_cna.CnaValueArray[m_cameraNo];
                        cardStatusBind19.Mode = BindingMode.OneWay;
                        cardStatusBind19.Converter = new ShortToRelPlusPaintDataConverter();
                        BindingOperations.SetBinding(this.ZoomLinkTele.TextBoxControl, TextBox.TextProperty, cardStatusBind19);

                        MultiBinding multiEnableBind19 = new MultiBinding();
                        Collection<BindingBase> bindingList19 = multiEnableBind19.Bindings;
                        AddBindingCollection(bindingList19, "SkindetailZoomLinkTele");
                        multiEnableBind19.Converter = new EnableMultiValueConverter();
                        multiEnableBind19.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.ZoomLinkTele, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiEnableBind19);
                        #endregion

                        #region Skindetail.ZoomLinkWide
                        // Wide value, the twentieth and last item bound.
                        Binding cardStatusBind20 = new Binding("SkindetailZoomLinkWide");
                        cardStatusBind20.Source = m_cna.CnaValueArray[m_cameraNo];
                        cardStatusBind20.Mode = BindingMode.OneWay;
                        cardStatusBind20.Converter = new ShortToRelPlusPaintDataConverter();
                        BindingOperations.SetBinding(this.ZoomLinkWide.TextBoxControl, TextBox.TextProperty, cardStatusBind20);

                        MultiBinding multiEnableBind20 = new MultiBinding();
                        Collection<BindingBase> bindingList20 = multiEnableBind20.Bindings;
                        AddBindingCollection(bindingList20, "SkindetailZoomLinkWide");
                        multiEnableBind20.Converter = new EnableMultiValueConverter();
                        multiEnableBind20.Mode = BindingMode.OneWay;
                        BindingOperations.SetBinding(this.ZoomLinkWide, MsuAnalogItem.MsuAnalogItemControl.EnableProperty, multiEnableBind20);
                        #endregion
                    }
                }));
            });
        }

        /// <summary>
        /// Bindingの追加
        /// </summary>
        /// <param name="bindings">Bindingコレクション</param>
        /// <param name="propertyName">プロパティ名</param>
        private void AddBindingCollection(Collection<BindingBase> bindings, String propertyName)
        {
            // Adds nothing when no camera is selected, which would leave the multi-binding without
            // sources; every call shown here comes after the dispatched delegate has already
            // passed the same check.
            if (m_cameraNo >= 0)
            {
                // Connect comes first. The order of the five status bindings fixes their positions
                // 0 to 4 in the converter's values array, so inserting or reordering bindings here
                // changes what every item's EnableMultiValueConverter receives.
                Binding cameraConnectBind = new Binding("Connect");
                cameraConnectBind.Source = m_cna.CnaValueArray[m_cameraNo];
                cameraConnectBind.Mode = BindingMode.OneWay;
                bindings.Add(cameraConnectBind);

                // Camera power state, position 1.
                Binding cameraPowerBind = new Binding("CameraPower");
                cameraPowerBind.Source = m_cna.CnaValueArray[m_cameraNo];
                cameraPowerBind.Mode = BindingMode.OneWay;
                bindings.Add(cameraPowerBind);

                // Position 2.
                Binding cameraReservePanelActiveBind = new Binding("ReservePanelActive");
                cameraReservePanelActiveBind.Source = m_cna.CnaValueArray[m_cameraNo];
                cameraReservePanelActiveBind.Mode = BindingMode.OneWay;
                bindings.Add(cameraReservePanelActiveBind);

                // Position 3.
                Binding cameraParallelBind = new Binding("Parallel");
                cameraParallelBind.Source = m_cna.CnaValueArray[m_cameraNo];
                cameraParallelBind.Mode = BindingMode.OneWay;
                bindings.Add(cameraParallelBind);

                // Last of the five status values, position 4.
                Binding cameraReserveIrisMbActiveBind = new Binding("ReserveIrisMbActive");
                cameraReserveIrisMbActiveBind.Source = m_cna.CnaValueArray[m_cameraNo];
                cameraReserveIrisMbActiveBind.Mode = BindingMode.OneWay;
                bindings.Add(cameraReserveIrisMbActiveBind);

                // A null or empty name adds only the five status values; every call here passes a
                // name, so the parameter always becomes the sixth value. The name is a string
                // path, so one that does not exist on the entry goes unnoticed at compile time.
                if (!String.IsNullOrEmpty(propertyName))
                {
                    Binding cameraParameterBind = new Binding(propertyName);
                    cameraParameterBind.Source = m_cna.CnaValueArray[m_cameraNo];
                    cameraParameterBind.Mode = BindingMode.OneWay;
                    bindings.Add(cameraParameterBind);
                }
            }
        }

        /// <summary>
        /// RadioButton(ナチュラルスキンデテールを被写体の肌部分に掛ける) 状態変更
        /// </summary>
        /// <param name="on_off">状態(false:off true:on)</param>
        private void btnNaturalSkinDetail_RadioButtonClick(Boolean on_off)
        {
            // A click sends an ABS command carrying the new on/off state. The address comes from
            // m_cna.AllOn rather than m_cameraNo, and the return value is not examined; the item's
            // displayed State changes only once the bound property on the camera's entry changes.
            m_cna.SendSkindetailNaturalSkinDetailOnCom(m_cna.AllOn,
                                                        CnaClassLibrary.CommandModifier.CM_ABS, on_off, false);
        }


        /// <summary>
        /// RadioButton(スキンデテールを被写体の肌部分に掛ける)  状態変更
        /// </summary>
        /// <param name="on_off">状態(false:off true:on)</param>
        private void btnSkinDetail_RadioButtonClick(Boolean on_off)
        {
            // Same ABS pattern for the skin detail switch.
            m_cna.SendSkindetailSkinDetailOnCom(m_cna.AllOn,
                                                        CnaClassLibrary.CommandModifier.CM_ABS, on_off, false);
        }

        #region Skindetail1

        #region Skindetail1.SkinDetailChOn
        /// <summary>
        /// RadioButton(スキンデテールエリア1を被写体の肌部分に掛ける) 状態変更
        /// </summary>
        /// <param name="on_off">状態(false:off true:on)</param>
        private void btnSkinDetail1_RadioButtonClick(Boolean on_off)
        {
            // Area 1 switch; as with the others, the address comes from m_cna.AllOn, not from the
            // selected camera number.
            m_cna.SendSkindetail1SkinDetailChOnCom(m_cna.AllOn,
                                                        CnaClassLibrary.CommandModifier.CM_ABS, on_off, false);
        }
        #endregion

        #region Skindetail1.Level
        /// <summary>
        /// ChangeRel, ChangeAbs and Clear share one send method per value and differ in the
        /// modifier: REL and ABS pass the item's value unchanged, CLEAR passes 0. These calls use
        /// the overload with a null byte array and a final Boolean, unlike CopyPanel, which passes
        /// a 61-byte buffer and tests the returned bool.
        /// </summary>
        private void Level1_ChangeRel(short value)
        {
            m_cna.SendSkindetail1LevelCom(m_cna.AllOn,
                                                        CnaClassLibrary.CommandModifier.CM_REL, value, (byte[])null, false);
        }

        /// <summary>
        /// ABS variant; the item's value goes out as given, with no range check in this method.
        /// </summary>
        private void Level1_ChangeAbs(short value)
        {
            m_cna.SendSkindetail1LevelCom(m_cna.AllOn,
                                                        CnaClassLibrary.CommandModifier.CM_ABS, value, (byte[])null, false);
        }

        /// <summary>
        /// CLEAR carries no meaningful value, so 0 fills the slot. ClearPanel calls this and the
        /// other Clear handlers directly, so they run both from the item's Clear event and from the
        /// panel-wide reset.
        /// </summary>
        private void Level1_Clear()
        {
            m_cna.SendSkindetail1LevelCom(m_cna.AllOn,
                                                CnaClassLibrary.CommandModifier.CM_CLEAR, (short)0, (byte[])null, false);
        }
        #endregion

        #region Skindetail1.Phase
        /// <summary>
        /// Phase follows the Level pattern through SendSkindetail1PhaseCom; the displayed phase
        /// changes only when the entry's Skindetail1Phase changes.
        /// </summary>
        private void Phase1_ChangeRel(short value)
        {
            m_cna.SendSkindetail1PhaseCom(m_cna.AllOn,
                                                      CnaClassLibrary.CommandModifier.CM_REL, value, (byte[])null, false);
        }

        /// <summary>
        /// Absolute phase from the item, sent with the ABS modifier.
        /// </summary>
        private void Phase1_ChangeAbs(short value)
        {
            m_cna.SendSkindetail1PhaseCom(m_cna.AllOn,
                                                      CnaClassLibrary.CommandModifier.CM_ABS, value, (byte[])null, false);
        }

        /// <summary>
        /// Phase clear, one of the fourteen ClearPanel sends.
        /// </summary>
        private void Phase1_Clear()
        {
            m_cna.SendSkindetail1PhaseCom(m_cna.AllOn,
                                                CnaClassLibrary.CommandModifier.CM_CLEAR, (short)0, (byte[])null, false);
        }
        #endregion

        #region Skindetail1.Width
        /// <summary>
        /// Width step for area 1, through SendSkindetail1WidthCom with REL.
        /// </summary>
        private void Width1_ChangeRel(short value)
        {
            m_cna.SendSkindetail1WidthCom(m_cna.AllOn,
                                                      CnaClassLibrary.CommandModifier.CM_REL, value, (byte[])null, false);
        }

        /// <summary>
        /// Absolute width for area 1.
        /// </summary>
        private void Width1_ChangeAbs(short value)
        {
            m_cna.SendSkindetail1WidthCom(m_cna.AllOn,
                                                      CnaClassLibrary.CommandModifier.CM_ABS, value, (byte[])null, false);
        }

        /// <summary>
        /// Width clear for area 1.
        /// </summary>
        private void Width1_Clear()
        {
            m_cna.SendSkindetail1WidthCom(m_cna.AllOn,
                                                CnaClassLibrary.CommandModifier.CM_CLEAR, (short)0, (byte[])null, false);
        }
        #endregion

        #region Skindetail1.Saturation
        /// <summary>
        /// Saturation step for area 1.
        /// </summary>
        private void Saturation1_ChangeRel(short value)
        {
            m_cna.SendSkindetail1SaturationCom(m_cna.AllOn,
                                                           CnaClassLibrary.CommandModifier.CM_REL, value, (byte[])null, false);
        }

        /// <summary>
        /// Absolute saturation for area 1.
        /// </summary>
        private void Saturation1_ChangeAbs(short value)
        {
            m_cna.SendSkindetail1SaturationCom(m_cna.AllOn,
                                                           CnaClassLibrary.CommandModifier.CM_ABS, value, (byte[])null, false);
        }

        /// <summary>
        /// Saturation clear for area 1, the fourth ClearPanel send.
        /// </summary>
        private void Saturation1_Clear()
        {
            m_cna.SendSkindetail1SaturationCom(m_cna.AllOn,
                                                CnaClassLibrary.CommandModifier.CM_CLEAR, (short)0, (byte[])null, false);
        }
        #endregion

        #endregion


        #region Skindetail2

        #region Skindetail2.SkinDetailChOn
        /// <summary>
        /// RadioButton(スキンデテールエリア2を被写体の肌部分に掛ける) 状態変更
        /// </summary>
        /// <param name="on_off">状態(false:off true:on)</param>
        private void btnSkinDetail2_RadioButtonClick(Boolean on_off)
        {
            // Area 2 switch, same ABS on/off command as area 1 with the Skindetail2 send method.
            m_cna.SendSkindetail2SkinDetailChOnCom(m_cna.AllOn,
                                                        CnaClassLibrary.CommandModifier.CM_ABS, on_off, false);
        }
        #endregion

        #region Skindetail2.Level
        /// <summary>
        /// Area 2 level step; each area has its own send methods, so copying a handler between
        /// areas means changing both the method and the region.
        /// </summary>
        private void Level2_ChangeRel(short value)
        {
            m_cna.SendSkindetail2LevelCom(m_cna.AllOn,
                                                        CnaClassLibrary.CommandModifier.CM_REL, value, (byte[])null, false);
        }

        /// <summary>
        /// Absolute area 2 level.
        /// </summary>
        private void Level2_ChangeAbs(short value)
        {
            m_cna.SendSkindetail2LevelCom(m_cna.AllOn,
                                                        CnaClassLibrary.CommandModifier.CM_ABS, value, (byte[])null, false);
        }

        /// <summary>
        /// Area 2 level clear, the fifth ClearPanel send.
        /// </summary>
        private void Level2_Clear()
        {
            m_cna.SendSkindetail2LevelCom(m_cna.AllOn,
                                                  CnaClassLibrary.CommandModifier.CM_CLEAR, (short)0, (byte[])null, false);
        }
        #endregion

        #region Skindetail2.Phase
        /// <summary>
        /// Area 2 phase step.
        /// </summary>
        private void Phase2_ChangeRel(short value)
        {
            m_cna.SendSkindetail2PhaseCom(m_cna.AllOn,
                                                        CnaClassLibrary.CommandModifier.CM_REL, value, (byte[])null, false);
        }

        /// <summary>
        /// Absolute area 2 phase.
        /// </summary>
        private void Phase2_ChangeAbs(short value)
        {
            m_cna.SendSkindetail2PhaseCom(m_cna.AllOn,
                                                        CnaClassLibrary.CommandModifier.CM_ABS, value, (byte[])null, false);
        }

        /// <summary>
        /// Area 2 phase clear.
        /// </summary>
        private void Phase2_Clear()
        {
            m_cna.SendSkindetail2PhaseCom(m_cna.AllOn,
                                                CnaClassLibrary.CommandModifier.CM_CLEAR, (short)0, (byte[])null, false);
        }
        #endregion

        #region Skindetail2.Width
        /// <summary>
        /// Area 2 width step.
        /// </summary>
        private void Width2_ChangeRel(short value)
        {
            m_cna.SendSkindetail2WidthCom(m_cna.AllOn,
                                                        CnaClassLibrary.CommandModifier.CM_REL, value, (byte[])null, false);
        }

        /// <summary>
        /// Absolute area 2 width.
        /// </summary>
        private void Width2_ChangeAbs(short value)
        {
            m_cna.SendSkindetail2WidthCom(m_cna.AllOn,
                                                        CnaClassLibrary.CommandModifier.CM_ABS, value, (byte[])null, false);
        }

        /// <summary>
        /// Area 2 width clear.
        /// </summary>
        private void Width2_Clear()
        {
            m_cna.SendSkindetail2WidthCom(m_cna.AllOn,
                                                  CnaClassLibrary.CommandModifier.CM_CLEAR, (short)0, (byte[])null, false);
        }
        #endregion

        #region Skindetail2.Saturation
        /// <summary>
        /// Area 2 saturation step.
        /// </summary>
        private void Saturation2_ChangeRel(short value)
        {
            m_cna.SendSkindetail2SaturationCom(m_cna.AllOn,
                                                           CnaClassLibrary.CommandModifier.CM_REL, value, (byte[])null, false);
        }

        /// <summary>
        /// Absolute area 2 saturation.
        /// </summary>
        private void Saturation2_ChangeAbs(short value)
        {
            m_cna.SendSkindetail2SaturationCom(m_cna.AllOn,
                                                           CnaClassLibrary.CommandModifier.CM_ABS, value, (byte[])null, false);
        }

        /// <summary>
        /// Area 2 saturation clear, the eighth ClearPanel send.
        /// </summary>
        private void Saturation2_Clear()
        {
            m_cna.SendSkindetail2SaturationCom(m_cna.AllOn,
                                                  CnaClassLibrary.CommandModifier.CM_CLEAR, (short)0, (byte[])null, false);
        }
        #endregion

        #endregion


        #region Skindetail3

        #region Skindetail3.SkinDetailChOn
        /// <summary>
        /// RadioButton(スキンデテールエリア3を被写体の肌部分に掛ける) 状態変更
        /// </summary>
        /// <param name="on_off">状態(false:off true:on)</param>
        private void btnSkinDetail3_RadioButtonClick(Boolean on_off)
        {
            // Area 3 switch, same ABS on/off command with the Skindetail3 send method.
            m_cna.SendSkindetail3SkinDetailChOnCom(m_cna.AllOn,
                                                        CnaClassLibrary.CommandModifier.CM_ABS, on_off, false);
        }
        #endregion

        #region Skindetail3.Level
        /// <summary>
        /// Area 3 level step.
        /// </summary>
        private void Level3_ChangeRel(short value)
        {
            m_cna.SendSkindetail3LevelCom(m_cna.AllOn,
                                                        CnaClassLibrary.CommandModifier.CM_REL, value, (byte[])null, false);
        }

        /// <summary>
        /// Absolute area 3 level.
        /// </summary>
        private void Level3_ChangeAbs(short value)
        {
            m_cna.SendSkindetail3LevelCom(m_cna.AllOn,
                                                        CnaClassLibrary.CommandModifier.CM_ABS, value, (byte[])null, false);
        }

        /// <summary>
        /// Area 3 level clear.
        /// </summary>
        private void Level3_Clear()
        {
            m_cna.SendSkindetail3LevelCom(m_cna.AllOn,
                                                  CnaClassLibrary.CommandModifier.CM_CLEAR, (short)0, (byte[])null, false);
        }
        #endregion

        #region Skindetail3.Phase
        /// <summary>
        /// Area 3 phase step.
        /// </summary>
        private void Phase3_ChangeRel(short value)
        {
            m_cna.SendSkindetail3PhaseCom(m_cna.AllOn,
                                                        CnaClassLibrary.CommandModifier.CM_REL, value, (byte[])null, false);
        }

        /// <summary>
        /// Absolute area 3 phase.
        /// </summary>
        private void Phase3_ChangeAbs(short value)
        {
            m_cna.SendSkindetail3PhaseCom(m_cna.AllOn,
                                                        CnaClassLibrary.CommandModifier.CM_ABS, value, (byte[])null, false);
        }

        /// <summary>
        /// Area 3 phase clear.
        /// </summary>
        private void Phase3_Clear()
        {
            m_cna.SendSkindetail3PhaseCom(m_cna.AllOn,
                                                CnaClassLibrary.CommandModifier.CM_CLEAR, (short)0, (byte[])null, false);
        }
        #endregion

        #region Skindetail3.Width
        /// <summary>
        /// Area 3 width step.
        /// </summary>
        private void Width3_ChangeRel(short value)
        {
            m_cna.SendSkindetail3WidthCom(m_cna.AllOn,
                                                        CnaClassLibrary.CommandModifier.CM_REL, value, (byte[])null, false);
        }

        /// <summary>
        /// Absolute area 3 width.
        /// </summary>
        private void Width3_ChangeAbs(short value)
        {
            m_cna.SendSkindetail3WidthCom(m_cna.AllOn,
                                                        CnaClassLibrary.CommandModifier.CM_ABS, value, (byte[])null, false);
        }

        /// <summary>
        /// Area 3 width clear.
        /// </summary>
        private void Width3_Clear()
        {
            m_cna.SendSkindetail3WidthCom(m_cna.AllOn,
                                                  CnaClassLibrary.CommandModifier.CM_CLEAR, (short)0, (byte[])null, false);
        }
        #endregion

        #region Skindetail3.Saturation
        /// <summary>
        /// Area 3 saturation step.
        /// </summary>
        private void Saturation3_ChangeRel(short value)
        {
            m_cna.SendSkindetail3SaturationCom(m_cna.AllOn,
                                                           CnaClassLibrary.CommandModifier.CM_REL, value, (byte[])null, false);
        }

        /// <summary>
        /// Absolute area 3 saturation.
        /// </summary>
        private void Saturation3_ChangeAbs(short value)
        {
            m_cna.SendSkindetail3SaturationCom(m_cna.AllOn,
                                                           CnaClassLibrary.CommandModifier.CM_ABS, value, (byte[])null, false);
        }

        /// <summary>
        /// Area 3 saturation clear, the twelfth ClearPanel send.
        /// </summary>
        private void Saturation3_Clear()
        {
            m_cna.SendSkindetail3SaturationCom(m_cna.AllOn,
                                                  CnaClassLibrary.CommandModifier.CM_CLEAR, (short)0, (byte[])null, false);
        }
        #endregion
        #endregion

        #region SkinDetail.ZoomLink
        #region SkinDetail.ZoomLinkOn
        /// <summary>
        /// RadioButton(スキンデテールのズームリンク) 状態変更
        /// </summary>
        /// <param name="on_off">状態(false:off true:on)</param>
        private void btnZoomLinkOn_RadioButtonClick(Boolean on_off)
        {
            // Zoom link switch; like every switch, ClearPanel leaves it as it is.
            m_cna.SendSkindetailZoomLinkOnCom(m_cna.AllOn,
                                                        CnaClassLibrary.CommandModifier.CM_ABS, on_off, false);
        }
        #endregion

        #region SkinDetail.ZoomLinkTele
        /// <summary>
        /// Tele value step through SendSkindetailZoomLinkTeleCom with REL.
        /// </summary>
        private void ZoomLinkTele_ChangeRel(short value)
        {
            m_cna.SendSkindetailZoomLinkTeleCom(m_cna.AllOn,
                                                        CnaClassLibrary.CommandModifier.CM_REL, value, (byte[])null, false);
        }

        /// <summary>
        /// Absolute tele value.
        /// </summary>
        private void ZoomLinkTele_ChangeAbs(short value)
        {
            m_cna.SendSkindetailZoomLinkTeleCom(m_cna.AllOn,
                                                        CnaClassLibrary.CommandModifier.CM_ABS, value, (byte[])null, false);
        }

        /// <summary>
        /// Tele clear, the thirteenth ClearPanel send.
        /// </summary>
        private void ZoomLinkTele_Clear()
        {
            m_cna.SendSkindetailZoomLinkTeleCom(m_cna.AllOn,
                                                  CnaClassLibrary.CommandModifier.CM_CLEAR, (short)0, (byte[])null, false);
        }
        #endregion

        #region Skindetail.ZoomLinkWide
        /// <summary>
        /// Wide value step through SendSkindetailZoomLinkWideCom with REL.
        /// </summary>
        private void ZoomLinkWide_ChangeRel(short value)
        {
            m_cna.SendSkindetailZoomLinkWideCom(m_cna.AllOn,
                                                        CnaClassLibrary.CommandModifier.CM_REL, value, (byte[])null, false);
        }

        /// <summary>
        /// Absolute wide value.
        /// </summary>
        private void ZoomLinkWide_ChangeAbs(short value)
        {
            m_cna.SendSkindetailZoomLinkWideCom(m_cna.AllOn,
                                                        CnaClassLibrary.CommandModifier.CM_ABS, value, (byte[])null, false);
        }

        /// <summary>
        /// Wide clear, the last command ClearPanel sends.
        /// </summary>
        private void ZoomLinkWide_Clear()
        {
            m_cna.SendSkindetailZoomLinkWideCom(m_cna.AllOn,
                                                  CnaClassLibrary.CommandModifier.CM_CLEAR, (short)0, (byte[])null, false);
        }
        #endregion
        #endregion

        /// <summary>
        /// 操作しているカメラに対してクリアコマンドを送信
        /// </summary>
        private void ClearPanel()
        {
            // Caption and message come from application resources; FindResource throws if a key
            // cannot be found, and the casts expect string resources.
            string caption = (string)Application.Current.FindResource("AllClearCaption");
            // Nothing is sent unless the dialog returns OK; any other result leaves all values as
            // they are.
            if (Telririx.CommonControls.MessageBoxBlackWindow.Show((string)Application.Current.FindResource("AnalogClearPanelInquireMessage"), caption, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // Fourteen CLEAR commands go out in a fixed order: the four values of areas 1, 2
                // and 3, then zoom link tele and wide. The five on/off switches are not sent
                // anything.
                Level1_Clear();
                // An 18 ms pause follows every command except the last: 13 pauses, about 234 ms in
                // all, during which the calling thread is blocked; if that is the UI thread the
                // window does not respond meanwhile.
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

                Phase1_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

                Width1_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

                Saturation1_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

                Level2_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

                Phase2_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

                Width2_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

                Saturation2_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

                Level3_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

                Phase3_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

                Width3_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

                Saturation3_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

                ZoomLinkTele_Clear();
                Thread.Sleep(Cnalib.SEND_COMMAND_WAIT_TIME);

                // No pause after the final command, since nothing follows it.
                ZoomLinkWide_Clear();
            }
        }

        /// <summary>
        /// 選択されているカメラのスキンデテールパラメータをコピー
        /// </summary>
        private void CopyPanel()
        {
            // Cast to the application class to reach MainWindow as the dialog's owner; the cast
            // throws if the running application is not a Msupc1.App.
            Msupc1.App app = (Msupc1.App)Application.Current;
            // Without a selected camera there is nothing to copy, and no dialog is shown.
            if (m_cameraNo >= 0)
            {
                // The dialog receives the source camera number and the library instance.
                Msupc1.OverviewCopyToWindow ocwin = new Msupc1.OverviewCopyToWindow(m_cameraNo, m_cna);
                ocwin.Owner = app.MainWindow;
                ocwin.ShowInTaskbar = false;
                // Owned by the main window, centered on it and kept out of the taskbar, so it
                // behaves as a child of that window.
                ocwin.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                // ShowDialog blocks until the dialog closes and returns a nullable bool;
                // GetValueOrDefault turns null into false, so the copy goes on only after a true
                // result.
                if (ocwin.ShowDialog().GetValueOrDefault())
                {
                    // Checked camera numbers from the dialog; a null or empty array ends the copy
                    // before any work is queued. The array may include the source camera, which
                    // the send loop skips.
                    int[] cams = ocwin.OverviewCopyToCheckOn;
                    if (cams != null && cams.Count() > 0)
                    {
                        // Packing and sending run on a pool thread, so the 50 ms pauses between
                        // sends do not hold up the caller. The source camera and Cnalib are taken
                        // before the work is queued.
                        Cnalib srcCna = m_cna;
                        int srcCameraNo = m_cameraNo;
                        ThreadPool.QueueUserWorkItem((obj) =>
                        {
                            Cnalib m_cna = srcCna;
                            int m_cameraNo = srcCameraNo;
                            // Collects finished command buffers; each entry is one 61-byte array
                            // later sent whole through SendCom.
                            List<byte[]> coms = new List<byte[]>();

                            // Values are packed only from a connected source camera; otherwise
                            // coms stays empty and the method returns below without sending
                            // anything.
                            if (m_cna.CnaValueArray[m_cameraNo].Connect)
                            {
                                // Working buffer the Send...Com overloads write into. Its first
                                // byte is the marker every loop tests: nonzero means the buffer is
                                // kept, zero means it is not.
                                byte[] com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
                                // A new byte array is already zeroed, so this only makes the
                                // starting marker explicit.
                                com[0] = 0;

                                #region Fill coms
                                #region Skindetail.NaturalSkinDetail
                                // Only values the camera entry marks as valid are packed; an
                                // invalid one is skipped, and target cameras keep their own
                                // setting for it.
                                if (m_cna.CnaValueArray[m_cameraNo].SkindetailNaturalSkinDetailOn.m_valid)
                                {
                                    // The address is the source camera number, not AllOn, and ABS
                                    // carries the current value. The loop ends on a true return,
                                    // or on a false return while com[0] is 0; on false with com[0]
                                    // nonzero, the buffer moves into coms, com becomes a fresh
                                    // buffer and the same value is tried again.
                                    while (m_cna.SendSkindetailNaturalSkinDetailOnCom((CnaClassLibrary.AddressModifier)m_cameraNo, 
                                                            CnaClassLibrary.CommandModifier.CM_ABS, 
                                                            m_cna.CnaValueArray[m_cameraNo].SkindetailNaturalSkinDetailOn.m_value, com) == false)
                                    {
                                        // Example: the call returns false with com[0] = 7;
                                        // AddComsAndNewCom stores that buffer, the retry writes
                                        // into the new zeroed buffer and returns true, and the
                                        // next value continues in that same buffer.
                                        if (com[0] > 0)
                                        {// 失敗
                                            AddComsAndNewCom(coms, ref com);
                                        }
                                        else
                                        {// 成功
                                            // A false return on a buffer whose marker is still 0
                                            // stops retrying, so an empty buffer is never added to
                                            // coms.
                                            break;
                                        }
                                    }
                                }
                                #endregion

                                #region Skindetail.SkinDetail
                                // Same pattern for the skin detail switch. All twenty blocks share
                                // com, so their commands accumulate in one buffer until a call
                                // returns false with the marker nonzero.
                                if (m_cna.CnaValueArray[m_cameraNo].SkindetailSkinDetailOn.m_valid)
                                {
                                    while (m_cna.SendSkindetailSkinDetailOnCom((CnaClassLibrary.AddressModifier)m_cameraNo,
                                                            CnaClassLibrary.CommandModifier.CM_ABS,
                                                            m_cna.CnaValueArray[m_cameraNo].SkindetailSkinDetailOn.m_value, com) == false)
                                    {
                                        if (com[0] > 0)
                                        {// 失敗
                                            AddComsAndNewCom(coms, ref com);
                                        }
                                        else
                                        {// 成功
                                            break;
                                        }
                                    }
                                }
                                #endregion

                                #region Skindetail1.SkinDetailChOn
                                // Area 1 blocks start here, in the same order as the bindings and
                                // handlers: switch, level, phase, width, saturation.
                                if (m_cna.CnaValueArray[m_cameraNo].Skindetail1SkinDetailChOn.m_valid)
                                {
                                    while (m_cna.SendSkindetail1SkinDetailChOnCom((CnaClassLibrary.AddressModifier)m_cameraNo,
                                                            CnaClassLibrary.CommandModifier.CM_ABS,
                                                            m_cna.CnaValueArray[m_cameraNo].Skindetail1SkinDetailChOn.m_value, com) == false)
                                    {
                                        if (com[0] > 0)
                                        {// 失敗
                                            AddComsAndNewCom(coms, ref com);
                                        }
                                        else
                                        {// 成功
                                            break;
                                        }
                                    }
                                }
                                #endregion

                                #region Skindetail1.Level
                                // Area 1 level, packed with its current absolute value.
                                if (m_cna.CnaValueArray[m_cameraNo].Skindetail1Level.m_valid)
                                {
                                    while (m_cna.SendSkindetail1LevelCom((CnaClassLibrary.AddressModifier)m_cameraNo,
                                                            CnaClassLibrary.CommandModifier.CM_ABS,
                                                            m_cna.CnaValueArray[m_cameraNo].Skindetail1Level.m_value, com) == false)
                                    {
                                        if (com[0] > 0)
                                        {// 失敗
                                            AddComsAndNewCom(coms, ref com);
                                        }
                                        else
                                        {// 成功
                                            break;
                                        }
                                    }
                                }
                                #endregion

                                #region Skindetail1.Phase
                                // Area 1 phase.
                                if (m_cna.CnaValueArray[m_cameraNo].Skindetail1Phase.m_valid)
                                {
                                    while (m_cna.SendSkindetail1PhaseCom((CnaClassLibrary.AddressModifier)m_cameraNo,
                                                            CnaClassLibrary.CommandModifier.CM_ABS,
                                                            m_cna.CnaValueArray[m_cameraNo].Skindetail1Phase.m_value, com) == false)
                                    {
                                        if (com[0] > 0)
                                        {// 失敗
                                            AddComsAndNewCom(coms, ref com);
                                        }
                                        else
                                        {// 成功
                                            break;
                                        }
                                    }
                                }
                                #endregion

                                #region Skindetail1.Width
                                // Area 1 width.
                                if (m_cna.CnaValueArray[m_cameraNo].Skindetail1Width.m_valid)
                                {
                                    while (m_cna.SendSkindetail1WidthCom((CnaClassLibrary.AddressModifier)m_cameraNo,
                                                            CnaClassLibrary.CommandModifier.CM_ABS,
                                                            m_cna.CnaValueArray[m_cameraNo].Skindetail1Width.m_value, com) == false)
                                    {
                                        if (com[0] > 0)
                                        {// 失敗
                                            AddComsAndNewCom(coms, ref com);
                                        }
                                        else
                                        {// 成功
                                            break;
                                        }
                                    }
                                }
                                #endregion

                                #region Skindetail1.Saturation
                                // Area 1 saturation, last of area 1.
                                if (m_cna.CnaValueArray[m_cameraNo].Skindetail1Saturation.m_valid)
                                {
                                    while (m_cna.SendSkindetail1SaturationCom((CnaClassLibrary.AddressModifier)m_cameraNo,
                                                            CnaClassLibrary.CommandModifier.CM_ABS,
                                                            m_cna.CnaValueArray[m_cameraNo].Skindetail1Saturation.m_value, com) == false)
                                    {
                                        if (com[0] > 0)
                                        {// 失敗
                                            AddComsAndNewCom(coms, ref com);
                                        }
                                        else
                                        {// 成功
                                            break;
                                        }
                                    }
                                }
                                #endregion

                                #region Skindetail2.SkinDetailChOn
                                // Area 2 blocks, same order as area 1.
                                if (m_cna.CnaValueArray[m_cameraNo].Skindetail2SkinDetailChOn.m_valid)
                                {
                                    while (m_cna.SendSkindetail2SkinDetailChOnCom((CnaClassLibrary.AddressModifier)m_cameraNo,
                                                            CnaClassLibrary.CommandModifier.CM_ABS,
                                                            m_cna.CnaValueArray[m_cameraNo].Skindetail2SkinDetailChOn.m_value, com) == false)
                                    {
                                        if (com[0] > 0)
                                        {// 失敗
                                            AddComsAndNewCom(coms, ref com);
                                        }
                                        else
                                        {// 成功
                                            break;
                                        }
                                    }
                                }
                                #endregion

                                #region Skindetail2.Level
                                // Area 2 level.
                                if (m_cna.CnaValueArray[m_cameraNo].Skindetail2Level.m_valid)
                                {
                                    while (m_cna.SendSkindetail2LevelCom((CnaClassLibrary.AddressModifier)m_cameraNo,
                                                            CnaClassLibrary.CommandModifier.CM_ABS,
                                                            m_cna.CnaValueArray[m_cameraNo].Skindetail2Level.m_value, com) == false)
                                    {
                                        if (com[0] > 0)
                                        {// 失敗
                                            AddComsAndNewCom(coms, ref com);
                                        }
                                        else
                                        {// 成功
                                            break;
                                        }
                                    }
                                }
                                #endregion

                                #region Skindetail2.Phase
                                // Area 2 phase.
                                if (m_cna.CnaValueArray[m_cameraNo].Skindetail2Phase.m_valid)
                                {
                                    while (m_cna.SendSkindetail2PhaseCom((CnaClassLibrary.AddressModifier)m_cameraNo,
                                                            CnaClassLibrary.CommandModifier.CM_ABS,
                                                            m_cna.CnaValueArray[m_cameraNo].Skindetail2Phase.m_value, com) == false)
                                    {
                                        if (com[0] > 0)
                                        {// 失敗
                                            AddComsAndNewCom(coms, ref com);
                                        }
                                        else
                                        {// 成功
                                            break;
                                        }
                                    }
                                }
                                #endregion

                                #region Skindetail2.Width
                                // Area 2 width.
                                if (m_cna.CnaValueArray[m_cameraNo].Skindetail2Width.m_valid)
                                {
                                    while (m_cna.SendSkindetail2WidthCom((CnaClassLibrary.AddressModifier)m_cameraNo,
                                                            CnaClassLibrary.CommandModifier.CM_ABS,
                                                            m_cna.CnaValueArray[m_cameraNo].Skindetail2Width.m_value, com) == false)
                                    {
                                        if (com[0] > 0)
                                        {// 失敗
                                            AddComsAndNewCom(coms, ref com);
                                        }
                                        else
                                        {// 成功
                                            break;
                                        }
                                    }
                                }
                                #endregion

                                #region Skindetail2.Saturation
                                // Area 2 saturation.
                                if (m_cna.CnaValueArray[m_cameraNo].Skindetail2Saturation.m_valid)
                                {
                                    while (m_cna.SendSkindetail2SaturationCom((CnaClassLibrary.AddressModifier)m_cameraNo,
                                                            CnaClassLibrary.CommandModifier.CM_ABS,
                                                            m_cna.CnaValueArray[m_cameraNo].Skindetail2Saturation.m_value, com) == false)
                                    {
                                        if (com[0] > 0)
                                        {// 失敗
                                            AddComsAndNewCom(coms, ref com);
                                        }
                                        else
                                        {// 成功
                                            break;
                                        }
                                    }
                                }
                                #endregion

                                #region Skindetail3.SkinDetailChOn
                                // Area 3 blocks, same order again.
                                if (m_cna.CnaValueArray[m_cameraNo].Skindetail3SkinDetailChOn.m_valid)
                                {
                                    while (m_cna.SendSkindetail3SkinDetailChOnCom((CnaClassLibrary.AddressModifier)m_cameraNo,
                                                            CnaClassLibrary.CommandModifier.CM_ABS,
                                                            m_cna.CnaValueArray[m_cameraNo].Skindetail3SkinDetailChOn.m_value, com) == false)
                                    {
                                        if (com[0] > 0)
                                        {// 失敗
                                            AddComsAndNewCom(coms, ref com);
                                        }
                                        else
                                        {// 成功
                                            break;
                                        }
                                    }
                                }
                                #endregion

                                #region Skindetail3.Level
                                // Area 3 level.
                                if (m_cna.CnaValueArray[m_cameraNo].Skindetail3Level.m_valid)
                                {
                                    while (m_cna.SendSkindetail3LevelCom((CnaClassLibrary.AddressModifier)m_cameraNo,
                                                            CnaClassLibrary.CommandModifier.CM_ABS,
                                                            m_cna.CnaValueArray[m_cameraNo].Skindetail3Level.m_value, com) == false)
                                    {
                                        if (com[0] > 0)
                                        {// 失敗
                                            AddComsAndNewCom(coms, ref com);
                                        }
                                        else
                                        {// 成功
                                            break;
                                        }
                                    }
                                }
                                #endregion

                                #region Skindetail3.Phase
                                // Area 3 phase.
                                if (m_cna.CnaValueArray[m_cameraNo].Skindetail3Phase.m_valid)
                                {
                                    while (m_cna.SendSkindetail3PhaseCom((CnaClassLibrary.AddressModifier)m_cameraNo,
                                                            CnaClassLibrary.CommandModifier.CM_ABS,
                                                            m_cna.CnaValueArray[m_cameraNo].Skindetail3Phase.m_value, com) == false)
                                    {
                                        if (com[0] > 0)
                                        {// 失敗
                                            AddComsAndNewCom(coms, ref com);
                                        }
                                        else
                                        {// 成功
                                            break;
                                        }
                                    }
                                }
                                #endregion

                                #region Skindetail3.Width
                                // Area 3 width.
                                if (m_cna.CnaValueArray[m_cameraNo].Skindetail3Width.m_valid)
                                {
                                    while (m_cna.SendSkindetail3WidthCom((CnaClassLibrary.AddressModifier)m_cameraNo,
                                                            CnaClassLibrary.CommandModifier.CM_ABS,
                                                            m_cna.CnaValueArray[m_cameraNo].Skindetail3Width.m_value, com) == false)
                                    {
                                        if (com[0] > 0)
                                        {// 失敗
                                            AddComsAndNewCom(coms, ref com);
                                        }
                                        else
                                        {// 成功
                                            break;
                                        }
                                    }
                                }
                                #endregion

                                #region Skindetail3.Saturation
                                // Area 3 saturation.
                                if (m_cna.CnaValueArray[m_cameraNo].Skindetail3Saturation.m_valid)
                                {
                                    while (m_cna.SendSkindetail3SaturationCom((CnaClassLibrary.AddressModifier)m_cameraNo,
                                                            CnaClassLibrary.CommandModifier.CM_ABS,
                                                            m_cna.CnaValueArray[m_cameraNo].Skindetail3Saturation.m_value, com) == false)
                                    {
                                        if (com[0] > 0)
                                        {// 失敗
                                            AddComsAndNewCom(coms, ref com);
                                        }
                                        else
                                        {// 成功
                                            break;
                                        }
                                    }
                                }
                                #endregion

                                #region Skindetail.ZoomLinkOn
                                // Zoom link switch, then its tele and wide values.
                                if (m_cna.CnaValueArray[m_cameraNo].SkindetailZoomLinkOn.m_valid)
                                {
                                    while (m_cna.SendSkindetailZoomLinkOnCom((CnaClassLibrary.AddressModifier)m_cameraNo,
                                                            CnaClassLibrary.CommandModifier.CM_ABS,
                                                            m_cna.CnaValueArray[m_cameraNo].SkindetailZoomLinkOn.m_value, com) == false)
                                    {
                                        if (com[0] > 0)
                                        {// 失敗
                                            AddComsAndNewCom(coms, ref com);
                                        }
                                        else
                                        {// 成功
                                            break;
                                        }
                                    }
                                }
                                #endregion

                                #region Skindetail.ZoomLinkTele
                                // Tele value.
                                if (m_cna.CnaValueArray[m_cameraNo].SkindetailZoomLinkTele.m_valid)
                                {
                                    while (m_cna.SendSkindetailZoomLinkTeleCom((CnaClassLibrary.AddressModifier)m_cameraNo,
                                                            CnaClassLibrary.CommandModifier.CM_ABS,
                                                            m_cna.CnaValueArray[m_cameraNo].SkindetailZoomLinkTele.m_value, com) == false)
                                    {
                                        if (com[0] > 0)
                                        {// 失敗
                                            AddComsAndNewCom(coms, ref com);
                                        }
                                        else
                                        {// 成功
                                            break;
                                        }
                                    }
                                }
                                #endregion

                                #region Skindetail.ZoomLinkWide
                                // Wide value, the last of the twenty.
                                if (m_cna.CnaValueArray[m_cameraNo].SkindetailZoomLinkWide.m_valid)
                                {
                                    while (m_cna.SendSkindetailZoomLinkWideCom((CnaClassLibrary.AddressModifier)m_cameraNo,
                                                            CnaClassLibrary.CommandModifier.CM_ABS,
                                                            m_cna.CnaValueArray[m_cameraNo].SkindetailZoomLinkWide.m_value, com) == false)
                                    {
                                        if (com[0] > 0)
                                        {// 失敗
                                            AddComsAndNewCom(coms, ref com);
                                        }
                                        else
                                        {// 成功
                                            break;
                                        }
                                    }
                                }
                                #endregion

                                // Whatever the final calls left in com is kept only when its
                                // marker is nonzero; with a zero marker the last buffer is
                                // dropped.
                                if (com[0] > 0)
                                {// 最後のコマンドが未送信の場合はリストへ加える
                                    coms.Add(com);
                                }
                                #endregion
                            }

                            // Returns when the source was disconnected, when every value was
                            // invalid, or when no buffer ended with a nonzero marker; no target is
                            // visited then.
                            if (coms.Count() <= 0)
                            {//送れるコマンドが無かった場合
                                return;
                            }

                            // Targets are visited in the dialog's order, each receiving all
                            // buffers before the next target starts.
                            foreach (int cameraNo in cams)
                            {
                                // The source camera is skipped, and both source and target must be
                                // connected; this is checked once per target, before any of its
                                // buffers go out.
                                if (cameraNo != m_cameraNo && m_cna.CnaValueArray[m_cameraNo].Connect && m_cna.CnaValueArray[cameraNo].Connect)
                                {// 選択したカメラ以外
                                    foreach (byte[] com in coms)
                                    {
                                        if (com != null)
                                        {
                                            // The buffers were packed with the source camera as
                                            // address; byte 3 is overwritten with the target
                                            // number before each send, so the same arrays are
                                            // changed in place and reused for every target. The
                                            // byte cast keeps the low 8 bits, ample for camera
                                            // numbers 0 to 9.
                                            com[3] = (byte)cameraNo;
                                            m_cna.SendCom(com);
                                            // 50 ms after each buffer: copying 3 buffers to 2
                                            // cameras makes 6 sends and about 300 ms of pauses on
                                            // the pool thread.
                                            Thread.Sleep(50);
                                        }
                                    }
                                }
                            }
                        });
                    }
                }
            }
        }

        /// <summary>
        /// コマンドリスト追加と新規コマンドの準備
        /// </summary>
        /// <param name="coms">コマンドリスト</param>
        /// <param name="com">末尾の未送信コマンド</param>
        private void AddComsAndNewCom(List<byte[]> coms, ref byte[] com)
        {
            // The buffer is stored by reference; the caller's com is then pointed at a fresh array
            // through ref, so later writes go to the new buffer and never alter the stored one.
            // Without ref the caller would keep filling the array already in the list.
            coms.Add(com);
            // Same 61-byte size as the buffer CopyPanel starts with, so every array in coms has
            // that length.
            com = new byte[Cnalib.MAX_COMMAND_LENGTH + 1];
            // Zero marker: the new buffer counts as empty until a Send...Com call writes to it.
            com[0] = 0;
        }
    }
}
