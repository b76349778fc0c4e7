/*
 * Shows one knee header per connected camera in a horizontal stack, kept in ascending
 * camera-number order. Initialize stores the camera data and click callback and sizes a slot array
 * by camera count. SetupControl then walks every camera, removing headers of disconnected cameras,
 * creating headers for connected ones, and finally initializing every header present. A slot is
 * filled exactly when its control is in the stack, and Uninitialize clears both so that Initialize
 * can run again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Telririx.Common.CnaClassLibrary;
using Telririx.Common.OverviewIF;

namespace Telririx.Controls.MsuOverview
{
  /// <summary>
  /// MsuOverviewKneeHeaderPanelControl.xaml の相互作用ロジック
  /// </summary>
  public partial class MsuOverviewKneeHeaderPanelControl : UserControl, INotifyPropertyChanged, IOverviewPanel
  {
    #region イベント定義
    public event PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// Raises PropertyChanged for the given name; the setters below call it on every assignment,
    /// even when the value is unchanged.
    /// </summary>
    private void NotifyChanged( string property )
    {
      PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( property ) );
    }
    #endregion

    #region パブリック定義
    /// <summary>
    /// ニーパネルID
    /// </summary>
    public OverviewId PanelId
    {
      get { return OverviewId.PI_OVERVIEW_KNEE; }
    }
    #endregion

    #region パブリック変数
    /// <summary>
    /// 撮影コマンドリスト
    /// </summary>
    private CommandId[] m_scan_commands = new CommandId[1];
    public CommandId[] ScanCommands
    {
      get { return m_scan_commands; }
    }
    #endregion

    #region メンバ変数
    /// <summary>
    /// スタック領域コントロール群
    /// </summary>
    private IOverviewCtrl[] m_controls;

    /// <summary>
    /// CNAクラス
    /// </summary>
    private Cnalib m_cna;

    /// <summary>
    /// 初期化済みフラグ
    /// </summary>
    public bool IsInitializedPanel { get; internal set; }

    /// <summary>
    /// 基準となるカメラ番号（Ｌ−Ｔカーブ選択）
    /// </summary>
    private int m_basisCameraNo = -1;
    public int BasisCameraNo
    {
      get { return m_basisCameraNo; }
      set { m_basisCameraNo = value; this.NotifyChanged( "BasisCameraNo" ); }
    }

    /// <summary>
    /// 選択されているカメラ番号
    /// </summary>
    private int m_selectCameraNo = -1;
    public int SelectCameraNo
    {
      get { return m_selectCameraNo; }
      set { m_selectCameraNo = value; this.NotifyChanged( "SelectCameraNo" ); }
    }
    #endregion

    #region コンストラクタ
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public MsuOverviewKneeHeaderPanelControl()
    {
      InitializeComponent();
    }
    #endregion

    #region パブリック関数
    /// <summary>
    /// パネル表示初期化
    /// <param name="cna">CNAクラス</param>
    /// <param name="clicked">クリックコールバック</param>
    ///  <returns>void</returns>
    /// </summary>
    public void Initialize( Cnalib cna, ClickDelegate clicked )
    {
      // Only the first call takes effect until Uninitialize resets the flag. The slot array is
      // sized from the camera count at this moment, so SetupControl covers only that many cameras.
      if ( this.IsInitializedPanel == false ) {
        m_cna = cna;
        m_clicked = clicked;
        m_controls = new IOverviewCtrl[ m_cna.CameraCount ];
        IsInitializedPanel = true;
      }
    }

    /// <summary>
    /// パネルの後始末
    /// </summary>
    public void Uninitialize()
    {
      if ( this.IsInitializedPanel == true ) {
        m_cna = null;
        m_clicked = null;

        // Headers are detached from the stack before each one is uninitialized.
        this.spOvw.Children.Clear();
        if ( null != m_controls )
        {
          foreach ( var ctrl in m_controls )
          {
            if ( null != ctrl )
            {
              ctrl.Uninitialize();
            }
          }
          m_controls = null;
        }
        IsInitializedPanel = false;
      }
    }

    /// <summary>
    /// パネル状態更新
    /// </summary>
    /// <returns>void</returns>
    public void SetupControl()
    {
      // Does nothing before Initialize.
      if ( this.IsInitializedPanel == true )
      {
        Msupc1.App app = ( Msupc1.App ) Application.Current;

        for ( int no_i = 0; no_i < m_cna.CameraCount; no_i++ )
        {
          // Camera numbers start at 1: the camera data is indexed by camNo, while the slot array
          // and the visibility list use no_i, so camera 1 sits in slot 0.
          int camNo = no_i + 1;

          // Disconnection is the only condition that removes a header; visibility is checked only
          // when a header is being created.
          if ( true != m_cna.CnaValueArray[ camNo ].Connect )
          {
            // 非接続状態なので、カメラスタックが存在している場合には削除する。
            if ( null != m_controls[ no_i ] )
            {
              // The header is removed from the stack before it is uninitialized and its slot
              // cleared, keeping the slot array and the stack in step.
              this.spOvw.Children.Remove( ( UserControl ) m_controls[ no_i ] );
              m_controls[ no_i ].Uninitialize();
              m_controls[ no_i ] = null;
            }
          }
          else
          {
            // 接続状態であり、下記条件を満たした場合カメラスタックを割り当てる。
            // ＜強制表示＞
            // ・全画面表示指定の場合
            // ＜可視状態＞
            // ・カメラ個別設定状態で可視に設定されている場合
            if ( false == app.OverviewSelect )
            {
              // Without per-camera selection every connected camera gets a header; an existing
              // header is reused, not rebuilt.
              if ( null == m_controls[ no_i ] ) {
                IOverviewCtrl ctrl = new MsuOverviewKneeHeaderControl();
                this.m_controls[ no_i ] = ctrl;
                this.m_controls[ no_i ].CameraNo = camNo;
                this.m_controls[ no_i ].SetClickCallback( m_clicked );
                this.InsertControl( ctrl );
              }
            }
            else
            {
              // In selection mode a connected camera gets a new header only if its visibility
              // entry is set.
              if ( null == m_controls[ no_i ] && app.OverviewCameraVisiblity[ no_i ].m_visible )
              {
                IOverviewCtrl ctrl = new MsuOverviewKneeHeaderControl();

                m_controls[ no_i ] = ctrl;
                m_controls[ no_i ].CameraNo = camNo;
                m_controls[ no_i ].SetClickCallback( m_clicked );

                this.InsertControl( ctrl );
              }
            }
          }
        }

        // 描画処理
        foreach ( var ctrl in m_controls )
        {
          // Every header present, new or reused, is initialized again on each call, with this
          // panel passed as the second argument.
          if ( null != ctrl )
          {
            ctrl.Initialize( m_cna, this);
          }
        }
      }
    }

    /// <summary>
    /// 指定カメラコントロール挿入（カメラ番号昇順）
    /// <param name="ctrl">オーバービューコントロール</param>
    /// <returns>void</returns>
    /// </summary>
    private void InsertControl( IOverviewCtrl ctrl )
    {
      bool bInsert = false;

      // Inserts before the first child with a higher camera number, skipping children that are not
      // overview controls. Example: with cameras 1, 3 and 5 shown, camera 4 goes in at index 2,
      // ahead of 5.
      for ( int no_i = 0; no_i < this.spOvw.Children.Count; no_i++ )
      {
        var o_ctrl = this.spOvw.Children[ no_i ] as IOverviewCtrl;
        if ( null != o_ctrl )
        {
          if ( o_ctrl.CameraNo > ctrl.CameraNo )
          {
            this.spOvw.Children.Insert( no_i, ( UserControl ) ctrl );
            bInsert = true;
            break;
          }
        }
      }

      // If no child has a higher number, such as camera 6 in that example, the header is appended
      // at the end.
      if ( false == bInsert )
      {
        this.spOvw.Children.Add( (UserControl) ctrl );
      }
    }

    /// <summary>
    /// パネル配下のオーバービューコントロールの返却
    /// <param name="cam_no">カメラ番号</param>
    /// <returns>対象カメラのオーバービューコントロール</returns>
    /// </summary>
    public IOverviewCtrl GetControl(int cam_no )
    {
      // Accepts numbers from 1 to 96 that also fit the slot array: with 8 slots, camera 8 returns
      // slot 7, while 0 or 9 return null. A camera without a header also returns null.
      if ( 1 <= cam_no && cam_no <= (int)SettingLimit.SL_MAX_CAMERA_COUNT && cam_no -1 < m_controls.Count() )
      {
        return m_controls[ cam_no - 1 ];
      }
      return null;
    }
    #endregion

    public string[] GetExportOverviewData()
    {
      return null;
    }

    #region プロパティコントロール定義
    /// <summary>
    /// Ｌ−Ｔ基準値(ニー)
    /// </summary>
    private string m_basisValueKnee;
    public string BasisValueKnee
    {
      get { return m_basisValueKnee; }
      set { this.m_basisValueKnee = value; this.NotifyChanged( "BasisValueKnee" ); }
    }
    #endregion

    #region 静的変数/定数
    #endregion

    #region 静的関数
    #endregion

    #region 限定子/関数抑制隠し
    #endregion

    #region デリゲート定義
    /// <summary>
    /// クリックコールバック
    /// </summary>
    ClickDelegate m_clicked;
    #endregion


  }
}
