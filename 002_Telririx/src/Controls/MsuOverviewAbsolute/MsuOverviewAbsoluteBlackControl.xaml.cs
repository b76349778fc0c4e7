/*
 * Shows one camera's absolute black values in four labels, Master, Red, Green and Blue, and
 * colours each label by comparing its text with the matching basis value held on the owning panel.
 * Initialize wires everything once. Each label's Content is bound to this camera's entry in the
 * Cna value array, and each label's Foreground is a multi-binding fed by that Content plus the
 * panel's basis value and basis camera number. Four string dependency properties mirror the label
 * contents so that their change callbacks can run SetBasisValue, which writes the contents back to
 * the panel's BasisValue properties when this control shows the basis camera. CameraNo must be set
 * before Initialize, because the data bindings and the converter parameter read it at that moment;
 * Uninitialize removes the bindings and resets the camera numbers so the control can be
 * initialized again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Shapes;
using Telririx.Common.OverviewIF;
using Telririx.Common.CnaClassLibrary;
using Telririx.Common.MsuConverter;

namespace Telririx.Controls.MsuOverviewAbsolute
{
    /// <summary>
    /// MsuOverviewAbsoluteBlackControl.xaml の相互作用ロジック
    /// </summary>
    public partial class MsuOverviewAbsoluteBlackControl : UserControl, IOverviewCtrl
    {
        /// <summary>
        /// 表示カメラ番号プロパティのDependencyProperty
        /// </summary>
        /// <remarks>値が変更された場合は<see cref="OnBasisCameraNoChanged"/>メソッドを呼び出す。</remarks>
        public static readonly DependencyProperty BasisCameraNoProperty =
            DependencyProperty.Register( "BasisCameraNo", typeof( int ), typeof( MsuOverviewAbsoluteBlackControl ),
                new PropertyMetadata( -1, new PropertyChangedCallback( OnBasisCameraNoChanged ) ) );

        /// <summary>
        /// マスターのDependencyProperty
        /// </summary>
        /// <remarks>値が変更された場合は<see cref="SetBasisValue"/>を呼び出す。</remarks>
        public static readonly DependencyProperty MasterValueProperty =
            DependencyProperty.Register( "MasterValue", typeof( string ), typeof( MsuOverviewAbsoluteBlackControl ),
                new PropertyMetadata( string.Empty, ( obj, args ) => ( (MsuOverviewAbsoluteBlackControl)obj ).SetBasisValue( args.Property.GlobalIndex ) ) );

        /// <summary>
        /// Redのu分のDependencyProperty
        /// </summary>
        /// <remarks>値が変更された場合は<see cref="SetBasisValue"/>を呼び出す。</remarks>
        public static readonly DependencyProperty RedValueProperty =
            DependencyProperty.Register( "RedValue", typeof( string ), typeof( MsuOverviewAbsoluteBlackControl ),
                new PropertyMetadata( string.Empty, ( obj, args ) => ( (MsuOverviewAbsoluteBlackControl)obj ).SetBasisValue( args.Property.GlobalIndex ) ) );

        /// <summary>
        /// Greenのu分のDependencyProperty
        /// </summary>
        /// <remarks>値が変更された場合は<see cref="SetBasisValue"/>を呼び出す。</remarks>
        public static readonly DependencyProperty GreenValueProperty =
            DependencyProperty.Register( "GreenValue", typeof( string ), typeof( MsuOverviewAbsoluteBlackControl ),
                new PropertyMetadata( string.Empty, ( obj, args ) => ( (MsuOverviewAbsoluteBlackControl)obj ).SetBasisValue( args.Property.GlobalIndex ) ) );

        /// <summary>
        /// Blueのu分のDependencyProperty
        /// </summary>
        /// <remarks>値が変更された場合は<see cref="SetBasisValue"/>を呼び出す。</remarks>
        public static readonly DependencyProperty BlueValueProperty =
            DependencyProperty.Register( "BlueValue", typeof( string ), typeof( MsuOverviewAbsoluteBlackControl ),
                new PropertyMetadata( string.Empty, ( obj, args ) => ( (MsuOverviewAbsoluteBlackControl)obj ).SetBasisValue( args.Property.GlobalIndex ) ) );

        /// <summary>
        /// <c>IOverviewCtrl</c>から継承したパネルID（常に<see cref="OverviewId.PI_OVERVIEW_BLACK">PI_OVERVIEW_BLACK</see>を返す）
        /// </summary>
        public OverviewId PanelId { get { return OverviewId.PI_OVERVIEW_BLACK; } }
        /// <summary>
        /// 表示対象のカメラの通算No.
        /// </summary>
        private int m_cameraNo = -1;
        /// <summary>
        /// 表示対象のカメラの通算No.
        /// </summary>
        public int CameraNo { get { return m_cameraNo; } set { m_cameraNo = value; } }

        /// <summary>
        /// 基準とするカメラの通算No.
        /// </summary>
        private int m_basisCameraNo = -1;
        /// <summary>
        /// 基準とするカメラの通算No.
        /// </summary>
        public int BasisCameraNo { get { return m_basisCameraNo; } }
        /// <summary>
        /// Cnaライブラリ
        /// </summary>
        private Cnalib m_cna = null;
        /// <summary>
        /// パネル
        /// </summary>
        private IOverviewPanel m_panel = null;
        /// <summary>
        /// 初期化が終わったフラグ
        /// </summary>
        public bool IsInitializedControl { get; internal set; }
        /// <summary>
        /// <c>Visibility</c>を<see cref="bool"/>で変更するプロパティ<br/>
        /// trueにした場合は<c>Visibility</c>に<see cref="Visibility.Visible"/>が設定される。<br/>
        /// falseにした場合は<c>Visibility</c>に<see cref="Visibility.Hidden"/>が設定される。
        /// </summary>
        public bool Visible
        {
            // Only Visible counts as true, so a Collapsed control also reads as false here.
            get { return this.Visibility == Visibility.Visible; }
            set 
            {
                if( value )
                {
                    this.Visibility = Visibility.Visible;
                }
                else
                {
                    // Hidden rather than Collapsed, so the control keeps its layout slot while
                    // invisible.
                    this.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MsuOverviewAbsoluteBlackControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="cna">CNAライブラリのインスタンス</param>
        /// <param name="panel">パネルのインスタンス</param>
        public void Initialize( Cnalib cna, IOverviewPanel panel )
        {
            // A second call while initialized does nothing, even if it passes a different cna or
            // panel; call Uninitialize first to switch them.
            if( !IsInitializedControl )
            {
                m_cna = cna;
                m_panel = panel;
                // One-way from the panel, so each change of the panel's BasisCameraNo reaches
                // OnBasisCameraNoChanged, which caches it in m_basisCameraNo.
                BindingOperations.SetBinding( this, BasisCameraNoProperty, new Binding
                    {
                        Path = new PropertyPath( "BasisCameraNo" ),
                        Source = m_panel,
                        Mode = BindingMode.OneWay
                    } );

                // The converter receives, in order, the label's own text, the panel's basis Master
                // value and the basis camera number. ConverterParameter is a plain value, not a
                // binding, so it keeps the CameraNo present at this call and does not follow later
                // changes.
                BindingOperations.SetBinding( Master, ForegroundProperty, new MultiBinding
                    {
                        Bindings =
                        {
                            new Binding
                            {
                                // Binding to the label's own Content re-evaluates the colour
                                // whenever the displayed value changes, not only when the basis
                                // changes.
                                Path = new PropertyPath( "Content" ),
                                Source = Master,
                                Mode = BindingMode.OneWay
                            },
                            new Binding
                            {
                                Path = new PropertyPath( "BasisValueMaster" ),
                                Source = m_panel,
                                Mode = BindingMode.OneWay
                            },
                            new Binding
                            {
                                Path = new PropertyPath( "BasisCameraNo" ),
                                Source = m_panel,
                                Mode = BindingMode.OneWay
                            }
                        },
                        ConverterParameter = CameraNo,
                        Converter = new OverviewAbsoluteContentForegroundConverter(),
                        Mode = BindingMode.OneWay
                    } );
                // Mirrors Master's text into MasterValue so that its property-changed callback
                // runs SetBasisValue with MasterValueProperty's GlobalIndex, updating only the
                // Master basis value.
                BindingOperations.SetBinding( this, MasterValueProperty, new Binding
                    {
                        Path = new PropertyPath( "Content" ),
                        Source = Master,
                        Mode = BindingMode.OneWay
                    } );

                // Same foreground scheme as Master, but compared with the panel's BasisValueRed.
                BindingOperations.SetBinding( Red, ForegroundProperty, new MultiBinding
                    {
                        Bindings =
                        {
                            new Binding
                            {
                                Path = new PropertyPath( "Content" ),
                                Source = Red,
                                Mode = BindingMode.OneWay
                            },
                            new Binding
                            {
                                Path = new PropertyPath( "BasisValueRed" ),
                                Source = m_panel,
                                Mode = BindingMode.OneWay
                            },
                            new Binding
                            {
                                Path = new PropertyPath( "BasisCameraNo" ),
                                Source = m_panel,
                                Mode = BindingMode.OneWay
                            }
                        },
                        ConverterParameter = CameraNo,
                        Converter = new OverviewAbsoluteContentForegroundConverter(),
                        Mode = BindingMode.OneWay
                    } );
                // Mirror of Red's text; its callback refreshes only BasisValueRed.
                BindingOperations.SetBinding( this, RedValueProperty, new Binding
                    {
                        Path = new PropertyPath( "Content" ),
                        Source = Red,
                        Mode = BindingMode.OneWay
                    } );

                // Same foreground scheme, compared with the panel's BasisValueGreen.
                BindingOperations.SetBinding( Green, ForegroundProperty, new MultiBinding
                    {
                        Bindings =
                        {
                            new Binding
                            {
                                Path = new PropertyPath( "Content" ),
                                Source = Green,
                                Mode = BindingMode.OneWay
                            },
                            new Binding
                            {
                                Path = new PropertyPath( "BasisValueGreen" ),
                                Source = m_panel,
                                Mode = BindingMode.OneWay
                            },
                            new Binding
                            {
                                Path = new PropertyPath( "BasisCameraNo" ),
                                Source = m_panel,
                                Mode = BindingMode.OneWay
                            }
                        },
                        ConverterParameter = CameraNo,
                        Converter = new OverviewAbsoluteContentForegroundConverter(),
                        Mode = BindingMode.OneWay
                    } );
                // Mirror of Green's text; its callback refreshes only BasisValueGreen.
                BindingOperations.SetBinding( this, GreenValueProperty, new Binding
                    {
                        Path = new PropertyPath( "Content" ),
                        Source = Green,
                        Mode = BindingMode.OneWay
                    } );

                // Same foreground scheme, compared with the panel's BasisValueBlue.
                BindingOperations.SetBinding( Blue, ForegroundProperty, new MultiBinding
                    {
                        Bindings =
                        {
                            new Binding
                            {
                                Path = new PropertyPath( "Content" ),
                                Source = Blue,
                                Mode = BindingMode.OneWay
                            },
                            new Binding
                            {
                                Path = new PropertyPath( "BasisValueBlue" ),
                                Source = m_panel,
                                Mode = BindingMode.OneWay
                            },
                            new Binding
                            {
                                Path = new PropertyPath( "BasisCameraNo" ),
                                Source = m_panel,
                                Mode = BindingMode.OneWay
                            }
                        },
                        ConverterParameter = CameraNo,
                        Converter = new OverviewAbsoluteContentForegroundConverter(),
                        Mode = BindingMode.OneWay
                    } );
                // Mirror of Blue's text; its callback refreshes only BasisValueBlue.
                BindingOperations.SetBinding( this, BlueValueProperty, new Binding
                    {
                        Path = new PropertyPath( "Content" ),
                        Source = Blue,
                        Mode = BindingMode.OneWay
                    } );
                // Runs after the mirror bindings exist, so the first values from the data source
                // already pass through the callbacks and can seed the panel's basis values.
                SetBindingToData();
                // Set last, so a failure in any binding above leaves the control uninitialized and
                // a later Initialize call tries again.
                IsInitializedControl = true;
            }
        }
        /// <summary>
        /// 終了処理
        /// </summary>
        public void Uninitialize()
        {
            // Does nothing unless Initialize has completed, so repeated calls are harmless.
            if( IsInitializedControl )
            {
                // Dropping the callback first means no click reaches the owner while the control
                // is being torn down.
                m_clicked = null;
                // パネルへの参照を破棄
                m_cna = null;
                // The panel is nulled before the bindings are cleared. Clearing a mirror property
                // returns it to its empty-string default, which can fire its callback, and
                // SetBasisValue then skips the write because m_panel is null.
                m_panel = null;
                // 通算カメラNo.をクリア
                m_cameraNo = -1;
                // CameraNo is reset as well, so the caller must set it again before the next
                // Initialize.
                m_basisCameraNo = -1;
                // バインディングを解除
                if( BindingOperations.IsDataBound( this, BasisCameraNoProperty ) )
                {
                    BindingOperations.ClearBinding( this, BasisCameraNoProperty );
                }
                // Only a binding that actually exists is cleared, so this also runs cleanly after
                // a partial Initialize.
                if( BindingOperations.IsDataBound( Master, ForegroundProperty ) )
                {
                    BindingOperations.ClearBinding( Master, ForegroundProperty );
                }
                if( BindingOperations.IsDataBound( this, MasterValueProperty ) )
                {
                    BindingOperations.ClearBinding( this, MasterValueProperty );
                }
                if( BindingOperations.IsDataBound( Red, ForegroundProperty ) )
                {
                    BindingOperations.ClearBinding( Red, ForegroundProperty );
                }
                if( BindingOperations.IsDataBound( this, RedValueProperty ) )
                {
                    BindingOperations.ClearBinding( this, RedValueProperty );
                }
                if( BindingOperations.IsDataBound( Green, ForegroundProperty ) )
                {
                    BindingOperations.ClearBinding( Green, ForegroundProperty );
                }
                if( BindingOperations.IsDataBound( this, GreenValueProperty ) )
                {
                    BindingOperations.ClearBinding( this, GreenValueProperty );
                }
                if( BindingOperations.IsDataBound( Blue, ForegroundProperty ) )
                {
                    BindingOperations.ClearBinding( Blue, ForegroundProperty );
                }
                if( BindingOperations.IsDataBound( this, BlueValueProperty ) )
                {
                    BindingOperations.ClearBinding( this, BlueValueProperty );
                }
                // With m_cameraNo at -1 and m_cna null, this only removes the four Content
                // bindings and adds none back. It must therefore run after the reset fields above,
                // or it would rebind to the old camera.
                SetBindingToData();
                // 初期化フラグをクリア
                IsInitializedControl = false;
            }
        }
        /// <summary>
        /// タッチパネルカレントカットイベントを通知するためのデリゲートをセットする。
        /// </summary>
        /// <param name="clicked">タッチパネルカレントカットイベントを通知するためのデリゲート。</param>
        public void SetClickCallback( ClickDelegate clicked )
        {
            // Assignment rather than +=, so each call replaces the previous delegate and passing
            // null turns click notification off.
            m_clicked = clicked;
        }
        /// <summary>
        /// クリックされたときに発生するイベント
        /// </summary>
        private event ClickDelegate m_clicked = null;
        /// <summary>
        /// クリックされたときに発生するイベントを起こす
        /// </summary>
        private void FireClicked()
        {
            // With no callback set, a click is swallowed silently, because the mouse handler still
            // marks the event handled.
            if( m_clicked != null )
            {
                m_clicked( this );
            }
        }
        /// <summary>
        /// 表示対象のカメラのデータをバインドする。
        /// </summary>
        private void SetBindingToData()
        {
            // Existing Content bindings are always cleared first, so calling this again never
            // stacks two sources on one label.
            if( BindingOperations.IsDataBound( Master, ContentControl.ContentProperty ) )
            {
                BindingOperations.ClearBinding( Master, ContentControl.ContentProperty );
            }
            if( BindingOperations.IsDataBound( Red, ContentControl.ContentProperty ) )
            {
                BindingOperations.ClearBinding( Red, ContentControl.ContentProperty );
            }
            if( BindingOperations.IsDataBound( Green, ContentControl.ContentProperty ) )
            {
                BindingOperations.ClearBinding( Green, ContentControl.ContentProperty );
            }
            if( BindingOperations.IsDataBound( Blue, ContentControl.ContentProperty ) )
            {
                BindingOperations.ClearBinding( Blue, ContentControl.ContentProperty );
            }
            // No data binding is made for a negative camera number or a missing Cna library, and
            // the labels keep whatever content they had before. The index is not checked against
            // the array length, so CameraNo must be a valid index into CnaValueArray.
            if( m_cameraNo >= 0 && m_cna != null )
            {
                // Master uses its own converter for the raw short value, while Red, Green and Blue
                // below share ShortToNormalPaintDataConverter.
                BindingOperations.SetBinding( Master, ContentControl.ContentProperty, new Binding
                {
                    Path = new PropertyPath( "AbsoluteBlackMaster" ),
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ShortToMasterBlackPaintDataConverter()
                } );

                BindingOperations.SetBinding( Red, ContentControl.ContentProperty, new Binding
                {
                    Path = new PropertyPath( "AbsoluteBlackR" ),
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ShortToNormalPaintDataConverter()
                } );

                BindingOperations.SetBinding( Green, ContentControl.ContentProperty, new Binding
                {
                    Path = new PropertyPath( "AbsoluteBlackG" ),
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ShortToNormalPaintDataConverter()
                } );

                BindingOperations.SetBinding( Blue, ContentControl.ContentProperty, new Binding
                {
                    Path = new PropertyPath( "AbsoluteBlackB" ),
                    Source = m_cna.CnaValueArray[m_cameraNo],
                    Mode = BindingMode.OneWay,
                    Converter = new ShortToNormalPaintDataConverter()
                } );
            }
        }
        /// <summary>
        /// 基準カメラ番号が変わったときのイベント
        /// </summary>
        /// <param name="obj">発生元</param>
        /// <param name="args">イベントのオプション</param>
        /// <remarks>
        /// 基準通算カメラNo.と基準値を更新する。
        /// </remarks>
        private static void OnBasisCameraNoChanged( DependencyObject obj, DependencyPropertyChangedEventArgs args )
        {
            // Reads the new value back from the property instead of from args, which gives the
            // same result because the callback runs after the value is stored.
            MsuOverviewAbsoluteBlackControl ctrl = ( (MsuOverviewAbsoluteBlackControl)obj );
            int basisCamNo = (int)obj.GetValue( BasisCameraNoProperty );
            // Acts only on a real change against the cached copy. Example: the panel changes from
            // camera 2 to camera 5; a control showing camera 5 caches 5 and pushes its values,
            // while a control showing camera 2 only caches 5.
            if( ctrl.m_basisCameraNo != basisCamNo )
            {
                ctrl.m_basisCameraNo = basisCamNo;
                // Null asks SetBasisValue to push all four channels, because a new basis camera
                // needs a complete set of basis values.
                ctrl.SetBasisValue( null );
            }
        }
        /// <summary>
        /// 基準値更新
        /// </summary>
        /// <param name="gi">Global Index(任意)</param>
        private void SetBasisValue( int? gi )
        {
            // Writes only while this control shows the basis camera. Example: with basis 3 and
            // this control on camera 3, a Red change from "10" to "12" sets only BasisValueRed to
            // "12"; with basis 5 nothing is written. The panel must be a
            // MsuOverviewAbsoluteBlackPanelControl for the casts below to succeed, and each
            // label's Content must be a string or null.
            if( m_panel != null && m_basisCameraNo == m_cameraNo )
            {
                // A null index means all channels; otherwise only the channel whose mirror
                // property changed is updated, so one label's change never overwrites the other
                // basis values.
                if( gi == null || gi == MasterValueProperty.GlobalIndex )
                {
                    ( (MsuOverviewAbsoluteBlackPanelControl)m_panel ).BasisValueMaster = (string)Master.Content;
                }
                if( gi == null || gi == RedValueProperty.GlobalIndex )
                {
                    ( (MsuOverviewAbsoluteBlackPanelControl)m_panel ).BasisValueRed = (string)Red.Content;
                }
                if( gi == null || gi == GreenValueProperty.GlobalIndex )
                {
                    ( (MsuOverviewAbsoluteBlackPanelControl)m_panel ).BasisValueGreen = (string)Green.Content;
                }
                if( gi == null || gi == BlueValueProperty.GlobalIndex )
                {
                    ( (MsuOverviewAbsoluteBlackPanelControl)m_panel ).BasisValueBlue = (string)Blue.Content;
                }
            }
        }
        /// <summary>
        /// ユーザーコントロール(親)クリックしたときのイベント
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e">イベントのオプション</param>
        private void UserControl_PreviewMouseLeftButtonUp( object sender, MouseButtonEventArgs e )
        {
            // The preview event tunnels down from this control before any child sees the button
            // release, so a click anywhere inside the control is reported once, with the control
            // itself as the sender.
            FireClicked();
            e.Handled = true;  // 子Controlへの伝播を止める（子Controlのクリックも親Controlのクリック扱いになるのを防ぐ）
        }
    }
}
