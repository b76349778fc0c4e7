/*
 * Shows one camera's black values (master, red, green and blue) in four labels and keeps the
 * owning panel's reference values in step with them. CameraNo must be set before Initialize.
 * Initialize stores the Cnalib and panel, binds BasisCameraNo to the panel, and gives each label a
 * foreground multi-binding fed by its own content, the panel's matching BasisValue and the panel's
 * BasisCameraNo. It also mirrors each label's content into its own dependency property, and
 * SetBindingToData then binds the label contents to this camera's entry in CnaValueArray. When a
 * mirrored value or the basis camera number changes, SetBasisValue copies label text back to the
 * panel, but only while this control's camera is the basis camera. Uninitialize drops the
 * references and clears the bindings so Initialize can run again, and a left-button release runs
 * the callback given to SetClickCallback.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telririx.Common.OverviewIF;
using Telririx.Common.MsuConverter;
using Telririx.Common.CnaClassLibrary;

namespace Telririx.Controls.MsuOverview
{
    /// <summary>
    /// MsuOverviewBlackコントロール
    /// </summary>
    public partial class MsuOverviewBlackControl : UserControl, IOverviewCtrl
    {
        /// <summary>
        /// 基準カメラNo
        /// </summary>
        public static readonly DependencyProperty BasisCameraNoProperty = DependencyProperty.Register( "BasisCameraNo", typeof( int ), typeof( MsuOverviewBlackControl ), new PropertyMetadata( -1, ( o, args ) => OnBasisCameraNoChanged( o, args ) ) );
        /// <summary>
        /// Masterの値
        /// </summary>
        public static readonly DependencyProperty MasterValueProperty = DependencyProperty.Register( "MasterValue", typeof( string ), typeof( MsuOverviewBlackControl ), new PropertyMetadata( string.Empty, ( o, args ) => { ( (MsuOverviewBlackControl)o ).SetBasisValue( args.Property.GlobalIndex ); } ) );
        /// <summary>
        /// Redの値
        /// </summary>
        public static readonly DependencyProperty RedValueProperty = DependencyProperty.Register( "RedValue", typeof( string ), typeof( MsuOverviewBlackControl ), new PropertyMetadata( string.Empty, ( o, args ) => { ( (MsuOverviewBlackControl)o ).SetBasisValue( args.Property.GlobalIndex ); } ) );
        /// <summary>
        /// Greenの値
        /// </summary>
		public static readonly DependencyProperty GreenValueProperty = DependencyProperty.Register( "GreenValue", typeof( string ), typeof( MsuOverviewBlackControl ), new PropertyMetadata( string.Empty, ( o, args ) => { ( (MsuOverviewBlackControl)o ).SetBasisValue( args.Property.GlobalIndex ); } ) );
        /// <summary>
        /// Blueの値
        /// </summary>
		public static readonly DependencyProperty BlueValueProperty = DependencyProperty.Register( "BlueValue", typeof( string ), typeof( MsuOverviewBlackControl ), new PropertyMetadata( string.Empty, ( o, args ) => { ( (MsuOverviewBlackControl)o ).SetBasisValue( args.Property.GlobalIndex ); } ) );
        /// <summary>
        /// cnalibオブジェクト
        /// </summary>
        private Cnalib m_cna = null;
        /// <summary>
        /// カメラ番号
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// 基準カメラ番号
        /// </summary>
        private int m_basisCameraNo = -1;
        /// <summary>
        /// OverviewCtrlIFオブジェクト
        /// </summary>
        private IOverviewPanel m_panel = null;
        /// <summary>
        /// クリックされた時に発生します。
        /// </summary>
        private event ClickDelegate m_clicked = null;

		/// <summary>
        /// コンストラクタ
        /// </summary>
		public MsuOverviewBlackControl()
        {
            // Loads the XAML, which creates the Master, Red, Green and Blue labels that the
            // binding code and SetBasisValue use, so it must run before any of them.
            InitializeComponent();
        }

        #region IOverviewCtrl メンバ
        /// <summary>
        /// OverviewIdを返します。
        /// </summary>
        public OverviewId PanelId
        {
            // The same id is returned for every instance, whatever its camera number.
            get { return OverviewId.PI_OVERVIEW_BLACK; }
        }

        /// <summary>
        /// カメラNoを取得/設定します。
        /// </summary>
        public int CameraNo
        {
            // -1 until a caller sets it, and Uninitialize sets it back to -1.
            get { return m_cameraNo; }
            // Only stores the number and does not rebind. Initialize copies it into each
            // foreground ConverterParameter, and SetBindingToData uses it to pick the
            // CnaValueArray entry, so a change made after Initialize has no effect on those
            // bindings until Uninitialize and Initialize run again.
            set { m_cameraNo = value; }
        }

        /// <summary>
        /// 初期化完了フラグを取得/設定を行います。
        /// </summary>
        public bool IsInitializedControl
        { get; internal set; }

        /// <summary>
        /// 基準カメラNoを返します。
        /// </summary>
        public int BasisCameraNo
        {
            // Read-only here; it changes only through OnBasisCameraNoChanged when the bound
            // dependency property changes, and is reset to -1 by Uninitialize.
            get { return m_basisCameraNo; }
        }

        /// <summary>
        /// 表示/非表示を取得/設定を行います。
        /// </summary>
        public bool Visible
        {
            // Only Visibility.Visible reads as true; Hidden and Collapsed both read as false.
            get { return ( this.Visibility == Visibility.Visible ) ? true : false; }
            set
            {
                if ( value )
                {
                    this.Visibility = Visibility.Visible;
                }
                else
                {
                    // Collapsed rather than Hidden, so the hidden control takes no layout space.
                    this.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// 初期化を行います。
        /// </summary>
        /// <param name="cna">cnalibオブジェクト</param>
        /// <param name="panel">OverviewIF.IOverviewPanel</param>
        public void Initialize( Cnalib cna, IOverviewPanel panel )
        {
            //初期化
            if ( IsInitializedControl == false )
            {
                // Both references are stored before any binding is set, because setting the
                // BasisCameraNo binding below can fire OnBasisCameraNoChanged at once, and
                // SetBasisValue does nothing while m_panel is null.
                m_cna = cna;
                m_panel = panel;

                //BasisCameraNoのバインド
                Binding basis_cameraNo_bind = new Binding();
                basis_cameraNo_bind.Source = m_panel;
                basis_cameraNo_bind.Path = new PropertyPath( "BasisCameraNo" );
                basis_cameraNo_bind.Mode = BindingMode.OneWay;
                // One-way from the panel into this control's BasisCameraNo property, so each
                // change on the panel reaches OnBasisCameraNoChanged; the property keeps its
                // default of -1 until the panel supplies a value.
                BindingOperations.SetBinding( this, BasisCameraNoProperty, basis_cameraNo_bind );

                //Masterの文字色のバインド
                MultiBinding master_content_foreground_bind = new MultiBinding();
                // The converter gets three values in this order: the label's current content, the
                // panel's BasisValueMaster and the panel's BasisCameraNo (the path name comes from
                // this class's property, but it is read from the panel). A change to any one of
                // them re-evaluates the foreground.
                master_content_foreground_bind.Bindings.Add( new Binding() { Source = Master, Path = new PropertyPath( ContentControl.ContentProperty.Name ), Mode = BindingMode.OneWay } );
                master_content_foreground_bind.Bindings.Add( new Binding() { Source = m_panel, Path = new PropertyPath( "BasisValueMaster" ), Mode = BindingMode.OneWay } );
                master_content_foreground_bind.Bindings.Add( new Binding() { Source = m_panel, Path = new PropertyPath( BasisCameraNoProperty.Name ), Mode = BindingMode.OneWay } );
                // The int is boxed from CameraNo at this moment, so it keeps the camera number
                // that was set before Initialize even if CameraNo changes later.
                master_content_foreground_bind.ConverterParameter = CameraNo;
                master_content_foreground_bind.Converter = new OverviewContentForegroundConverter();
                master_content_foreground_bind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding( Master, ContentControl.ForegroundProperty, master_content_foreground_bind );

                //MasterValueのバインド
                Binding master_content_value_bind = new Binding();
                // Mirrors the label's Content into MasterValue. Each content change then fires
                // that property's callback, which passes MasterValueProperty's GlobalIndex to
                // SetBasisValue so that only the master value is pushed to the panel.
                master_content_value_bind.Source = Master;
                master_content_value_bind.Path = new PropertyPath( Label.ContentProperty.Name );
                master_content_value_bind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding( this, MasterValueProperty, master_content_value_bind );

                //Redの文字色のバインド
                MultiBinding red_content_foreground_bind = new MultiBinding();
                // Same three inputs and converter as the Master foreground, with the panel's
                // BasisValueRed as the reference value.
                red_content_foreground_bind.Bindings.Add( new Binding() { Source = Red, Path = new PropertyPath( ContentControl.ContentProperty.Name ), Mode = BindingMode.OneWay } );
                red_content_foreground_bind.Bindings.Add( new Binding() { Source = m_panel, Path = new PropertyPath( "BasisValueRed" ), Mode = BindingMode.OneWay } );
                red_content_foreground_bind.Bindings.Add( new Binding() { Source = m_panel, Path = new PropertyPath( BasisCameraNoProperty.Name ), Mode = BindingMode.OneWay } );
                red_content_foreground_bind.ConverterParameter = CameraNo;
                red_content_foreground_bind.Converter = new OverviewContentForegroundConverter();
                red_content_foreground_bind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding( Red, ContentControl.ForegroundProperty, red_content_foreground_bind );

                //RedValueのバインド
                Binding red_content_value_bind = new Binding();
                // Same mirroring as MasterValue; a change here writes only BasisValueRed.
                red_content_value_bind.Source = Red;
                red_content_value_bind.Path = new PropertyPath( Label.ContentProperty.Name );
                red_content_value_bind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding( this, RedValueProperty, red_content_value_bind );

                //Greenの文字色のバインド
                MultiBinding green_content_foreground_bind = new MultiBinding();
                // Same arrangement as Red, using the panel's BasisValueGreen.
                green_content_foreground_bind.Bindings.Add( new Binding() { Source = Green, Path = new PropertyPath( ContentControl.ContentProperty.Name ), Mode = BindingMode.OneWay } );
                green_content_foreground_bind.Bindings.Add( new Binding() { Source = m_panel, Path = new PropertyPath( "BasisValueGreen" ), Mode = BindingMode.OneWay } );
                green_content_foreground_bind.Bindings.Add( new Binding() { Source = m_panel, Path = new PropertyPath( BasisCameraNoProperty.Name ), Mode = BindingMode.OneWay } );
                green_content_foreground_bind.ConverterParameter = CameraNo;
                green_content_foreground_bind.Converter = new OverviewContentForegroundConverter();
                green_content_foreground_bind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding( Green, ContentControl.ForegroundProperty, green_content_foreground_bind );

                //GreenValueのバインド
                Binding green_content_value_bind = new Binding();
                // Same mirroring; a change here writes only BasisValueGreen.
                green_content_value_bind.Source = Green;
                green_content_value_bind.Path = new PropertyPath( Label.ContentProperty.Name );
                green_content_value_bind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding( this, GreenValueProperty, green_content_value_bind );

                //Blueの文字色のバインド
                MultiBinding blue_content_foreground_bind = new MultiBinding();
                // Same arrangement as Red, using the panel's BasisValueBlue.
                blue_content_foreground_bind.Bindings.Add( new Binding() { Source = Blue, Path = new PropertyPath( ContentControl.ContentProperty.Name ), Mode = BindingMode.OneWay } );
                blue_content_foreground_bind.Bindings.Add( new Binding() { Source = m_panel, Path = new PropertyPath( "BasisValueBlue" ), Mode = BindingMode.OneWay } );
                blue_content_foreground_bind.Bindings.Add( new Binding() { Source = m_panel, Path = new PropertyPath( BasisCameraNoProperty.Name ), Mode = BindingMode.OneWay } );
                blue_content_foreground_bind.ConverterParameter = CameraNo;
                blue_content_foreground_bind.Converter = new OverviewContentForegroundConverter();
                blue_content_foreground_bind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding( Blue, ContentControl.ForegroundProperty, blue_content_foreground_bind );

                //BlueValueのバインド
                Binding blue_content_value_bind = new Binding();
                // Same mirroring; a change here writes only BasisValueBlue.
                blue_content_value_bind.Source = Blue;
                blue_content_value_bind.Path = new PropertyPath( Label.ContentProperty.Name );
                blue_content_value_bind.Mode = BindingMode.OneWay;
                BindingOperations.SetBinding( this, BlueValueProperty, blue_content_value_bind );

                // Content bindings are set last, after the mirror bindings exist. Values delivered
                // from the data source therefore pass through the mirror callbacks and reach the
                // panel when this control's camera is the basis camera.
                SetBindingToData();

                // Set only after every binding is in place. A second Initialize while this is true
                // does nothing, even with a different Cnalib or panel.
                IsInitializedControl = true;
            }
        }
        /// <summary>
        /// 終了処理を行います。
        /// </summary>
        public void Uninitialize()
        {
            // Does nothing unless Initialize has completed, so repeated calls only act once.
            if ( IsInitializedControl )
            {
                //デリゲートの解放
                m_clicked = null;

                //cnaインスタンスの解除
                m_cna = null;

                //IOverviewPanelインスタンスの解除
                m_panel = null;

                //カメラ番号をリセット
                m_cameraNo = -1;

                //基準カメラ番号をリセット
                m_basisCameraNo = -1;

                //BasisCameraNoのバインド解除
                if ( BindingOperations.IsDataBound( this, BasisCameraNoProperty ) )
                {
                    // BasisCameraNo falls back to its default of -1 when its binding is cleared.
                    // That equals the m_basisCameraNo just reset above, so OnBasisCameraNoChanged
                    // changes nothing.
                    BindingOperations.ClearBinding( this, BasisCameraNoProperty );
                }

                //Masterの文字色のバインド解除
                if ( BindingOperations.IsDataBound( Master, ContentControl.ForegroundProperty ) )
                {
                    BindingOperations.ClearBinding( Master, ContentControl.ForegroundProperty );
                }

                //MasterValueのバインド解除
                if ( BindingOperations.IsDataBound( this, MasterValueProperty ) )
                {
                    // MasterValue falls back to an empty string and its callback reaches
                    // SetBasisValue. Because m_panel was set to null above, it returns at once and
                    // the panel's basis values are not overwritten; the same holds for the other
                    // three values below.
                    BindingOperations.ClearBinding( this, MasterValueProperty );
                }

                //Redの文字色のバインド解除
                if ( BindingOperations.IsDataBound( Red, ContentControl.ForegroundProperty ) )
                {
                    BindingOperations.ClearBinding( Red, ContentControl.ForegroundProperty );
                }

                //RedValueのバインド解除
                if ( BindingOperations.IsDataBound( this, RedValueProperty ) )
                {
                    BindingOperations.ClearBinding( this, RedValueProperty );
                }

                //Greenの文字色のバインド解除
                if ( BindingOperations.IsDataBound( Green, ContentControl.ForegroundProperty ) )
                {
                    BindingOperations.ClearBinding( Green, ContentControl.ForegroundProperty );
                }

                //GreenValueのバインド解除
                if ( BindingOperations.IsDataBound( this, GreenValueProperty ) )
                {
                    BindingOperations.ClearBinding( this, GreenValueProperty );
                }

                //Blueの文字色のバインド解除
                if ( BindingOperations.IsDataBound( Blue, ContentControl.ForegroundProperty ) )
                {
                    BindingOperations.ClearBinding( Blue, ContentControl.ForegroundProperty );
                }

                //BlueValueのバインド解除
                if ( BindingOperations.IsDataBound( this, BlueValueProperty ) )
                {
                    BindingOperations.ClearBinding( this, BlueValueProperty );
                }

                // With m_cna null and m_cameraNo at -1, SetBindingToData only clears the four
                // content bindings and binds nothing new.
                SetBindingToData();

                // Lets a later Initialize call run its setup again.
                IsInitializedControl = false;
            }
        }

        /// <summary>
        /// クリックされた時のコールバック
        /// </summary>
        /// <param name="clicked">クリック時のデリゲート</param>
        public void SetClickCallback( ClickDelegate clicked )
        {
            // Replaces any earlier callback rather than adding to it, and passing null removes it.
            // Uninitialize also clears it.
            m_clicked = clicked;
        }
        #endregion

        /// <summary>
        /// クリックイベント
        /// </summary>
        private void FireClicked()
        {
            //登録されている場合にメソッド実行
            if ( m_clicked != null )
            {
                // The callback receives this control as its argument.
                m_clicked( this );
            }
        }

        /// <summary>
        /// バインド情報設定
        /// </summary>
        private void SetBindingToData()
        {
            //Masterに設定されているバインドの解除
            if ( BindingOperations.IsDataBound( Master, ContentControl.ContentProperty ) )
            {
                // Existing content bindings are cleared first, so a repeated call never leaves a
                // label bound to an earlier camera entry.
                BindingOperations.ClearBinding( Master, ContentControl.ContentProperty );
            }
            //Redに設定されているバインドの解除
            if ( BindingOperations.IsDataBound( Red, ContentControl.ContentProperty ) )
            {
                BindingOperations.ClearBinding( Red, ContentControl.ContentProperty );
            }
            //Greenに設定されているバインドの解除
            if ( BindingOperations.IsDataBound( Green, ContentControl.ContentProperty ) )
            {
                BindingOperations.ClearBinding( Green, ContentControl.ContentProperty );
            }
            //Blueに設定されているバインドの解除
            if ( BindingOperations.IsDataBound( Blue, ContentControl.ContentProperty ) )
            {
                BindingOperations.ClearBinding( Blue, ContentControl.ContentProperty );
            }

            // Binds only with a non-negative camera number and a Cnalib; otherwise the labels stay
            // unbound. m_cameraNo is used directly as the CnaValueArray index, so it must lie
            // within that array's range.
            if ( ( m_cameraNo >= 0 ) && ( m_cna != null ) )
            {
                //Masterのバインド
                Binding binding_black_master = new Binding() { Source = m_cna.CnaValueArray[m_cameraNo], Path = new PropertyPath( "BlackMaster" ), Mode = BindingMode.OneWay, Converter = new ShortToMasterBlackPaintDataConverter() };
                // Each label binds one property of the same camera entry: BlackMaster, BlackR,
                // BlackG or BlackB. The master value uses ShortToMasterBlackPaintDataConverter,
                // and the three colour channels share ShortToNormalPaintDataConverter.
                BindingOperations.SetBinding( Master, ContentControl.ContentProperty, binding_black_master );

                //Redのバインド
                Binding binding_black_red = new Binding() { Source = m_cna.CnaValueArray[m_cameraNo], Path = new PropertyPath( "BlackR" ), Mode = BindingMode.OneWay, Converter = new ShortToNormalPaintDataConverter() };
                BindingOperations.SetBinding( Red, ContentControl.ContentProperty, binding_black_red );

                //Greenのバインド
                Binding binding_black_green = new Binding() { Source = m_cna.CnaValueArray[m_cameraNo], Path = new PropertyPath( "BlackG" ), Mode = BindingMode.OneWay, Converter = new ShortToNormalPaintDataConverter() };
                BindingOperations.SetBinding( Green, ContentControl.ContentProperty, binding_black_green );

                //Blueのバインド
                Binding binding_black_blue = new Binding() { Source = m_cna.CnaValueArray[m_cameraNo], Path = new PropertyPath( "BlackB" ), Mode = BindingMode.OneWay, Converter = new ShortToNormalPaintDataConverter() };
                BindingOperations.SetBinding( Blue, ContentControl.ContentProperty, binding_black_blue );
            }
        }

        /// <summary>
        /// 基準カメラNo変更
        /// </summary>
        /// <param name="obj">DependencyObject</param>
        /// <param name="args">DependencyPropertyChangedEventArgs</param>
        private static void OnBasisCameraNoChanged( DependencyObject obj, DependencyPropertyChangedEventArgs args )
        {
            //基準カメラNoの変更
            MsuOverviewBlackControl control = (MsuOverviewBlackControl)obj;
            // Reads the effective value after the change, which is the new value the callback was
            // raised for.
            int val = (int)obj.GetValue( BasisCameraNoProperty );
            // Comparing with the cached number avoids a redundant push, for example when both are
            // already -1 after Uninitialize.
            if ( control.m_basisCameraNo != val )
            {
                control.m_basisCameraNo = val;
                // With no argument SetBasisValue pushes all four values, so a control that has
                // just become the basis camera copies its texts to the panel at once. For example,
                // if the panel's BasisCameraNo goes from 1 to 3, the control with CameraNo 3
                // pushes its four values and the control with CameraNo 1 pushes none.
                control.SetBasisValue();
            }
        }

        /// <summary>
        /// 基準値の設定
        /// </summary>
        /// <param name="gi">GlobalIndex</param>
        private void SetBasisValue( int? gi = null )
        {
            // m_panel is null before Initialize and after Uninitialize, so callbacks raised while
            // bindings are being set up or cleared change nothing then.
            if ( m_panel != null )
            {
                //反映先と自身のカメラNoが同じ場合に更新する
                if ( m_basisCameraNo == m_cameraNo )
                {
                    // gi chooses what to push. Null, from OnBasisCameraNoChanged, pushes all four
                    // values; a GlobalIndex from a mirror callback pushes only that one. For
                    // example, a RedValue change passes RedValueProperty.GlobalIndex, so only
                    // BasisValueRed is written. The panel given to Initialize must be a
                    // MsuOverviewBlackPanelControl and each label's content a string, because both
                    // are cast here.
                    if ( gi == null || gi == MasterValueProperty.GlobalIndex )
                    {
                        ( (MsuOverviewBlackPanelControl)m_panel ).BasisValueMaster = (string)Master.Content;
                    }
                    // Same selection for the red value.
                    if ( gi == null || gi == RedValueProperty.GlobalIndex )
                    {
                        ( (MsuOverviewBlackPanelControl)m_panel ).BasisValueRed = (string)Red.Content;
                    }
                    // Same selection for the green value.
                    if ( gi == null || gi == GreenValueProperty.GlobalIndex )
                    {
                        ( (MsuOverviewBlackPanelControl)m_panel ).BasisValueGreen = (string)Green.Content;
                    }
                    // Same selection for the blue value.
                    if ( gi == null || gi == BlueValueProperty.GlobalIndex )
                    {
                        ( (MsuOverviewBlackPanelControl)m_panel ).BasisValueBlue = (string)Blue.Content;
                    }
                }
            }
        }

        /// <summary>
        /// UserControl_PreviewMouseLeftButtonUpイベント
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">MouseButtonEventArgs</param>
        private void UserControl_PreviewMouseLeftButtonUp( object sender, System.Windows.Input.MouseButtonEventArgs e )
        {
            //Clickイベント
            FireClicked();

            // Marking the preview event handled stops its tunnelling route and makes the paired
            // bubbling MouseLeftButtonUp arrive already handled. Elements inside this control and
            // ordinary handlers further along therefore do not also react to the release.
            e.Handled = true;
        }
    }
}
