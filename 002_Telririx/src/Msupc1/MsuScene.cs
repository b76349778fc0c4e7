/*
 * Holds one scene file, read from disk or a camera, and binds it to the window's scene-file panel
 * and to one control per MiniSceneId, each found by the file's header number. SetScnControl
 * registers this object's click, drag and drop handlers on those controls and UnsetScnControl
 * removes them, so the two bracket each binding. Clicks are resolved against a selection anchor
 * kept in the owning MsuSceneGroup, which also takes undo snapshots and runs a variant check.
 * Drags export selected data or a file reference in named formats that the drop handlers import,
 * while a timer scrolls the scene view.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Telririx.CommonControls;
using Telririx.Controls.MsuSceneChildrenPanel;

using Cna = Telririx.Common.CnaClassLibrary;
using CsmCursor = Telririx.Common.MsuCursorInfo;
using MiniScene = Telririx.Common.MiniSceneIF;
using SceneFile = Telririx.Common.CameraFile.SceneFile;

namespace Telririx.Msupc1
{
    /// <summary>
    /// ミニシーンデータ
    /// </summary>
    public class MsuScene
    {
        /// <summary>ミニシーンパス</summary>
        public string m_scnPath = string.Empty;
        /// <summary>ミニシーンファイル</summary>
        public SceneFile m_scnFile;

        /// <summary>カメラコネクション</summary>
        Cna.Cnalib m_cna;
        /// <summary>画質調整コンソール</summary>
        MsuWindow m_msu;
        /// <summary>ミニシーングループデータ</summary>
        MsuSceneGroup m_scg;

        /// <summary>ドラッグ自走タイマー</summary>
        System.Windows.Threading.DispatcherTimer m_ScrollTimer;

        /// <summary>ミニシーンコンポーネント</summary>
        private MiniScene.IMiniScene[] m_controls = new MiniScene.IMiniScene[Enum.GetValues(typeof(MiniScene.MiniSceneId)).Length];
        /// <summary>ミニシーンファイルコンポーネント</summary>
        private MsuSceneChildrenPanelControl m_scenePanel;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cna"></param>
        /// <param name="msu"></param>
        /// <param name="scg"></param>
        public MsuScene(Cna.Cnalib cna,
                        MsuWindow msu,
                        MsuSceneGroup scg)
        {
            // The connection is only handed on to the SceneFile camera calls; the window and group
            // supply panel lookup, scrolling, the anchor, undo storage and the sync-camera number.
            m_cna = cna;
            m_msu = msu;
            m_scg = scg;

            // ドラッグで上下左右移動するためタイマーにイベントを設定
            m_ScrollTimer = new System.Windows.Threading.DispatcherTimer();
            // The tick only runs while a drag started by OnScnDataDraged or OnScnFileDraged is in
            // progress; each drag puts its scroll direction in the timer's Tag before starting it.
            m_ScrollTimer.Tick += new EventHandler(this.ScrollTimer_Tick);
            // A 30 ms interval allows at most about 33 scroll steps per second during a drag.
            m_ScrollTimer.Interval = TimeSpan.FromMilliseconds(30);
        }

        /// <summary>
        /// 未保存確認
        /// </summary>
        /// <returns></returns>
        public bool IsScnDirty()
        {
            // Reports false when no file has been loaded yet, so callers can ask before any read.
            return (m_scnFile != null && m_scnFile.IsDirty);
        }

        /// <summary>
        /// ファイルから読み込む
        /// </summary>
        public bool ReadScn(string scn_path)
        {
            if (String.IsNullOrEmpty(scn_path))
            {
                return false;
            }

            // The path is stored before the read is attempted, so it changes even when the read
            // then fails.
            m_scnPath = scn_path;

            try
            {
                // ファイルから読み込み
                m_scnFile = new SceneFile();
                // The reader decodes characters as ASCII, the same encoding WriteScn uses, and the
                // using block closes the file stream even when ReadFromFile throws.
                using (BinaryReader reader = new BinaryReader(File.OpenRead(m_scnPath), System.Text.Encoding.ASCII))
                {
                    m_scnFile.ReadFromFile(reader);
                }
            }
            catch (Exception)
            {
                // Any I/O or parse exception becomes false, and m_scnFile then keeps the newly
                // created, possibly partly filled object.
                return false;
            }
            return true;
        }

        /// <summary>
        /// ファイルへ書く
        /// </summary>
        public bool WriteScn(string scn_path)
        {

            // Nothing can be saved until a file has been read or loaded from a camera.
            if (m_scnFile == null)
            {
                return false;
            }

            if (String.IsNullOrEmpty(scn_path))
            {
                return false;
            }

            // As in ReadScn, the new path is remembered before the write, so a later failure still
            // leaves m_scnPath pointing at it.
            m_scnPath = scn_path;

            // File.Create replaces any existing file at the path.
            try
            {
                // ファイルへ書き込み
                using (BinaryWriter writer = new BinaryWriter(File.Create(m_scnPath), System.Text.Encoding.ASCII))
                {
                    m_scnFile.WriteToFile(writer);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// カメラから読み込む
        /// </summary>
        public bool LoadFromCameraScn(int cam_no, int scn_no, SceneFile scn)
        {
            // A caller that already holds a SceneFile copy passes it in to be refilled from the
            // camera; with null a fresh object is created, and in both cases m_scnFile is replaced
            // before the camera is read.
            try
            {
                // ファイル用意
                if (scn != null)
                {
                    // コピー済みの場合はそれを使う
                    m_scnFile = scn;
                }
                else
                {
                    m_scnFile = new SceneFile();
                }

                // カメラから読み込む
                if (!m_scnFile.LoadFromCamera(m_cna, cam_no, scn_no))
                {
                    // A false result is turned into an exception so that it and any thrown error
                    // share the single catch that returns false.
                    throw new Exception();
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// カメラへ書き込む
        /// </summary>
        public bool SaveToCameraScn(int cam_no)
        {
            if (m_scnFile == null)
            {
                return false;
            }

            try
            {
                // カメラへ書き込む
                if (!m_scnFile.SaveToCamera(m_cna, cam_no))
                {
                    // Same pattern as LoadFromCameraScn: a false return from SaveToCamera goes
                    // through the catch, so every failure yields false.
                    throw new Exception();
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// ミニシーンとコントロールを対応付ける
        /// </summary>
        public void SetScnControl()
        {
            // ミニシーンデータとコントロールを対応付ける
            if (m_scnFile != null)
            {
                // シーンファイル付けする
                MsuSceneChildrenPanelControl scnpanel = m_msu.MsuScenePanel.GetControl(m_scnFile.m_header.m_fileNo);
                // When no panel is returned for this file number, the file panel is not bound and
                // m_scenePanel keeps its previous value.
                if (scnpanel != null)
                {
                    scnpanel.SetDragCallback(OnScnFileDraged);
                    scnpanel.SetDropCallback(OnScnFileDroped);
                    scnpanel.Scene = m_scnFile;
                    // Remembered so UnsetScnControl and ClearDirtyScn can reach the panel without
                    // looking it up again.
                    m_scenePanel = scnpanel;
                }

                // ミニシーン操作
                foreach (MiniScene.MiniSceneId id in Enum.GetValues(typeof(MiniScene.MiniSceneId)))
                {
                    // MiniScenePanel is indexed by the integer value of each MiniSceneId and
                    // m_controls uses the same index, so a slot always belongs to the same id.
                    MiniScene.IMiniScenePanel scnpanel2 = m_msu.MiniScenePanel[(int)id];
                    if (scnpanel2 != null)
                    {
                        MiniScene.IMiniScene scn = scnpanel2.GetControl(m_scnFile.m_header.m_fileNo);
                        if (scn != null)
                        {
                            scn.SetClickCallback(OnScnDataSelected);
                            scn.SetDragCallback(OnScnDataDraged);
                            scn.SetDropCallback(OnScnDataDroped);
                            scn.Scene = m_scnFile;
                            // Ids whose panel or control is missing leave their slot unchanged;
                            // export, import and the range selections skip null slots.
                            m_controls[(int)id] = scn;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ミニシーンとコントロールの対応付けを解除する
        /// </summary>
        public void UnsetScnControl()
        {
            // ミニシーンデータとコントロールの対応付けを解除する
            if (m_scenePanel != null)
            {
                // Clearing the callbacks stops the panel from calling back into this object after
                // it is unbound, and Scene = null detaches the file data from the control.
                m_scenePanel.SetDragCallback(null);
                m_scenePanel.SetDropCallback(null);
                m_scenePanel.Scene = null;
                m_scenePanel = null;
            }

            // Each bound mini-scene control is detached the same way.
            foreach (MiniScene.IMiniScene scn in m_controls)
            {
                if (scn != null)
                {
                    scn.SetClickCallback(null);
                    scn.SetDragCallback(null);
                    scn.SetDropCallback(null);
                    scn.Scene = null;
                }
            }
            // Emptying every slot lets the next SetScnControl start from a clean array; otherwise
            // controls from the old binding would still be selected, exported and cleared by this
            // object.
            Array.Clear(m_controls, 0, m_controls.Count());
        }

        /// <summary>
        /// ミニシーン選択
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="shift"></param>
        /// <param name="ctrl"></param>
        protected void OnScnDataSelected(MiniScene.IMiniScene sender, bool shift, bool ctrl)
        {
            // The control's PanelId, not its array slot, is passed on as the selected id.
            if (sender != null)
            {
                // 選択
                SelectScn(sender.PanelId, shift, ctrl);
            }
        }

        /// <summary>
        /// ミニシーンドラッグ＆ドロップ（データ移動）
        /// </summary>
        /// <param name="sender"></param>
        protected void OnScnDataDraged(MiniScene.IMiniScene sender)
        {
            if (sender != null)
            {
                // ドラッグするデータ
                System.Windows.DataObject data = this.ExportScnData();
                // ExportScnData returns null when nothing is selected or no file is loaded, and
                // then no drag starts.
                if (data != null)
                {
                    // A timer left running from an earlier drag is stopped before the new
                    // direction is set and it is started again.
                    if (m_ScrollTimer.IsEnabled)
                    {
                        m_ScrollTimer.Stop();
                    }
                    // 自走方向を設定
                    m_ScrollTimer.Tag = CsmCursor.ScrollDirection.Both;
                    // Data drags may scroll in both directions, while file drags scroll
                    // horizontally only.
                    m_ScrollTimer.Start();

                    // ドラッグ＆ドロップ開始
                    System.Windows.DragDrop.DoDragDrop((System.Windows.FrameworkElement)sender, data, System.Windows.DragDropEffects.Copy);

                    // DoDragDrop returns only once the drop or cancel has finished, so stopping
                    // here ends scrolling together with the drag.
                    if (m_ScrollTimer.IsEnabled)
                    {
                        m_ScrollTimer.Stop();
                    }
                }
            }
        }

        /// <summary>
        /// ミニシーンファイルドラッグ＆ドロップ（ファイル移動）
        /// </summary>
        /// <param name="sender"></param>
        protected void OnScnFileDraged(MsuSceneChildrenPanelControl sender)
        {
            // Mirrors OnScnDataDraged but carries a file reference and allows every drop effect
            // instead of Copy only.
            if (sender != null)
            {
                // ドラッグするデータ
                System.Windows.DataObject data = this.ExportScnFile();
                if (data != null)
                {
                    if (m_ScrollTimer.IsEnabled)
                    {
                        m_ScrollTimer.Stop();
                    }
                    // 自走方向を設定
                    m_ScrollTimer.Tag = CsmCursor.ScrollDirection.Horizontal;
                    m_ScrollTimer.Start();

                    // ドラッグ＆ドロップ開始
                    System.Windows.DragDrop.DoDragDrop(sender, data, System.Windows.DragDropEffects.All);

                    if (m_ScrollTimer.IsEnabled)
                    {
                        m_ScrollTimer.Stop();
                    }
                }
            }
        }

        /// <summary>
        /// ドラッグ自走タイマーイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrollTimer_Tick(object sender, EventArgs e)
        {
            // The sender is the m_ScrollTimer this handler was attached to in the constructor.
            System.Windows.Threading.DispatcherTimer timer = sender as System.Windows.Threading.DispatcherTimer;
            // Stopping during the scroll call keeps ticks from piling up if scrolling takes longer
            // than the interval, and restarting afterwards counts the next 30 ms from the end of
            // this step.
            timer.Stop();

            // The Tag holds the direction set by the drag handler that started the timer; the
            // scroll target is svSceneFileCenter for both kinds of drag.
            this.m_msu.DraggingScrollIfNeeded((CsmCursor.ScrollDirection)timer.Tag, this.m_msu.svSceneFileCenter);

            timer.Start();
        }

        /// <summary>
        /// ミニシーンドロップ（データ移動）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="data"></param>
        protected void OnScnDataDroped(MiniScene.IMiniScene sender, IDataObject data)
        {
            // The target control itself is not used: ImportScnData matches each dropped entry to a
            // control by its own Id, and select false leaves imported controls unselected.
            if (sender != null && data != null)
            {
                // ドラッグデータのインポート
                ImportScnData(data, false);
            }
        }

        /// <summary>
        /// ミニシーンファイルドロップ（ファイル移動）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="data"></param>
        protected void OnScnFileDroped(MsuSceneChildrenPanelControl sender, IDataObject data)
        {
            // Any file reference dropped on this scene's panel goes to ImportScnFile, which asks
            // the group to move scenes.
            if (sender != null && data != null)
            {
                // ドラッグデータのインポート
                ImportScnFile(data);
            }
        }

        /// <summary>
        /// ミニシーン選択設定
        /// </summary>
        /// <param name="on_off"></param>
        public void SetSelectScn(bool on_off)
        {
            // Only controls whose state differs are written, so controls already in the wanted
            // state get no Select assignment.
            foreach (MiniScene.IMiniScene scn in m_controls)
            {
                if (scn != null)
                {
                    if (scn.Select != on_off)
                    {
                        scn.Select = on_off;
                    }
                }
            }
        }

        /// <summary>
        /// ミニシーン単数選択（ミニシーンコントロールにてクリック時に呼び出される）
        /// </summary>
        /// <param name="id"></param>
        public void SelectScn(MiniScene.MiniSceneId id, bool shift, bool ctrl)
        {
            // The anchor is the file number and id stored in the group by SetSelectAncher; it
            // counts as set for this scene only when AncherNo is above zero and equals this file's
            // number.
            if (shift & ctrl)
            {
                // アンカー設定済み
                if (m_scg.AncherNo > 0 && m_scg.AncherNo == m_scnFile.m_header.m_fileNo)
                {
                    // Shift+Ctrl adds the range between anchor and clicked id to the current
                    // selection without clearing others or moving the anchor; for example anchor 5
                    // and click 2 selects slots 2 through 5.
                    int start = Math.Min((int)m_scg.AncherId, (int)id);
                    int end = Math.Max((int)m_scg.AncherId, (int)id);
                    for (int i = start; i <= end; i++)
                    {
                        if (m_controls[i] != null) m_controls[i].Select = true;
                    }
                }
                else
                {
                    // Without an anchor in this file, the clicked control is selected and becomes
                    // the anchor itself.
                    m_controls[(int)id].Select = true;

                    m_scg.SetSelectAncher(m_scnFile.m_header.m_fileNo, id);
                    m_scg.StartCheckVariantTimer();
                }
            }
            else if (shift)
            {
                // アンカー設定済み
                if (m_scg.AncherNo > 0 && m_scg.AncherNo == m_scnFile.m_header.m_fileNo)
                {
                    int start = Math.Min((int)m_scg.AncherId, (int)id);
                    int end = Math.Max((int)m_scg.AncherId, (int)id);
                    // Plain Shift replaces the whole selection with the range: with anchor 1 and
                    // click 3, slots 1, 2 and 3 become selected and every other slot is
                    // deselected, while the anchor stays put.
                    for (int i = 0; i < m_controls.Count(); i++)
                    {
                        if (m_controls[i] != null) m_controls[i].Select = (start <= i && i <= end);
                    }
                }
                else
                {
                    m_controls[(int)id].Select = true;

                    m_scg.SetSelectAncher(m_scnFile.m_header.m_fileNo, id);
                    m_scg.StartCheckVariantTimer();
                }
            }
            else if (ctrl)
            {
                // アンカー設定済み
                if (m_scg.AncherNo > 0 && m_scg.AncherNo == m_scnFile.m_header.m_fileNo)
                {
                    // Ctrl toggles only the clicked control and moves the anchor to it; the
                    // variant check timer is started only in the branch where the anchor was not
                    // yet in this file.
                    m_controls[(int)id].Select = !m_controls[(int)id].Select;

                    m_scg.SetSelectAncher(m_scnFile.m_header.m_fileNo, id);
                }
                else
                {
                    m_controls[(int)id].Select = !m_controls[(int)id].Select;

                    m_scg.SetSelectAncher(m_scnFile.m_header.m_fileNo, id);
                    m_scg.StartCheckVariantTimer();
                }
            }
            else
            {
                // A plain click selects just the clicked control, deselects every other slot and
                // makes the clicked id the new anchor.
                for (int i = 0; i < m_controls.Count(); i++)
                {
                    if (m_controls[i] != null) m_controls[i].Select = (i == (int)id ? true : false);
                }

                m_scg.SetSelectAncher(m_scnFile.m_header.m_fileNo, id);
                m_scg.StartCheckVariantTimer();
            }
        }

        /// <summary>
        /// ダーティフラグのクリア
        /// </summary>
        public void ClearDirtyScn()
        {
            // Only flags that are set are written, and the scene file's own IsDirty flag is left
            // unchanged.
            if (m_scenePanel != null && m_scenePanel.IsDirty)
            {
                m_scenePanel.IsDirty = false;
            }

            foreach (MiniScene.IMiniScene scn in m_controls)
            {
                if (scn != null)
                {
                    if (scn.IsDirty)
                    {
                        scn.IsDirty = false;
                    }
                }
            }
        }

        /// <summary>
        /// ミニシーンデータお出しする。
        /// </summary>
        public System.Windows.DataObject ExportScnData()
        {
            System.Windows.DataObject data = null;

            if (m_scnFile == null)
            {
                return null;
            }

            // ドラッグするデータ
            List<MiniScene.SceneDataCB> dataList = null;
            // Slots are walked in id order, so the exported list follows MiniSceneId order
            // whatever order the controls were selected in.
            foreach (MiniScene.IMiniScene scn in m_controls)
            {
                if (scn != null && scn.Select)
                {
                    MiniScene.SceneDataCB dataCB = scn.Export();
                    if (dataCB != null)
                    {
                        // Each entry is stamped with this file's model code so ImportScnData can
                        // tell when data is dropped into a scene with a different code.
                        dataCB.ExtModelCode = m_scnFile.m_header.m_extModelCode;

                        if (dataList == null)
                        {
                            dataList = new List<MiniScene.SceneDataCB>();
                        }
                        dataList.Add(dataCB);
                    }
                }
            }

            // The list is created lazily, so with no selected control returning data the result
            // stays null.
            if (dataList != null)
            {
                // GetDataFormat registers the name with the system when needed, so drag source and
                // drop target resolve the same format id.
                string format = System.Windows.DataFormats.GetDataFormat("PC-MSU SceneData").Name;
                data = new System.Windows.DataObject(format, dataList);
            }

            return data;
        }

        /// <summary>
        /// ミニシーンをお出しする。
        /// </summary>
        public System.Windows.DataObject ExportScnFile()
        {
            System.Windows.DataObject data = null;
            if (m_msu != null && m_scnFile != null)
            {
                // The window handle and the file number describe the dragged scene; on the
                // receiving side ImportScnFile reads only SceneNo from this package.
                System.Windows.Interop.WindowInteropHelper interop = new System.Windows.Interop.WindowInteropHelper(m_msu);

                SceneFileCB fileInfo = new SceneFileCB(
                                                interop.Handle.ToInt32(),
                                                m_scnFile.m_header.m_fileNo);

                string format = System.Windows.DataFormats.GetDataFormat("PC-MSU SceneFile").Name;
                data = new System.Windows.DataObject(format, fileInfo);
            }
            return data;
        }

        /// <summary>
        /// ミニシーンデータ入れる。
        /// </summary>
        public bool ImportScnData(System.Windows.IDataObject data, bool select)
        {
            if (m_scnFile == null)
            {
                return false;
            }
            string format = System.Windows.DataFormats.GetDataFormat("PC-MSU SceneData").Name;
            if (data != null && data.GetDataPresent(format))
            {
                List<MiniScene.SceneDataCB> dataList = (List<MiniScene.SceneDataCB>)data.GetData(format);
                // A missing or empty list changes nothing and still returns true.
                if (dataList != null && dataList.Count() > 0)
                {
                    // インポートする親が違えば確認ダイアログを出す
                    foreach (MiniScene.SceneDataCB dataCB in dataList)
                    {
                        if (dataCB != null)
                        {
                            // Only the first non-null entry is checked: a matching model code
                            // skips the prompt, and otherwise a single OK/Cancel question decides
                            // whether all entries are imported or none.
                            if (dataCB.ExtModelCode == m_scnFile.m_header.m_extModelCode)
                            {
                                break;
                            }
                            else
                            {
                                string caption = (string)System.Windows.Application.Current.FindResource("InquireCaption");
                                if (MessageBoxBlackWindow.Show((string)System.Windows.Application.Current.FindResource("ModelCodeMismatchInquireMessage"), caption, System.Windows.MessageBoxButton.OKCancel) == System.Windows.MessageBoxResult.OK)
                                {
                                    break;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                    }

                    // 選択解除
                    for (int i = 0; i < m_controls.Count(); i++)
                    {
                        // All current selection is cleared before importing, so afterwards only
                        // imported controls can be selected, and only when select is true.
                        if (m_controls[i] != null) m_controls[i].Select = false;
                    }

                    MiniScene.MiniSceneId? id = null;
                    bool updated = false;
                    List<MiniScene.SceneDataCB> undoInfo = null;
                    foreach (MiniScene.SceneDataCB dataCB in dataList)
                    {
                        if (dataCB != null)
                        {
                            // The dirty flag is set on the dropped list objects themselves before
                            // they are imported.
                            dataCB.IsDirty = true;

                            foreach (MiniScene.IMiniScene scn in m_controls)
                            {
                                // コントロール取得
                                if (scn != null)
                                {
                                    // An entry reaches only the control whose PanelId equals its
                                    // Id; entries with no such control in this file are skipped
                                    // without notice.
                                    if (dataCB.Id == scn.PanelId)
                                    {
                                        MiniScene.SceneDataCB undo = null;

                                        // Import hands back through undo a snapshot of what it
                                        // replaced, and these snapshots become the group's undo
                                        // buffer.
                                        if (scn.Import(dataCB, ref undo) == true)
                                        {
                                            updated = true;
                                            // 入れたコントロールを選択する。
                                            if (select)
                                            {
                                                scn.Select = true;
                                                // With several imported entries the anchor ends on
                                                // the last one imported.
                                                id = scn.PanelId;
                                            }

                                            if (undo != null)
                                            {
                                                if (undoInfo == null)
                                                {
                                                    undoInfo = new List<MiniScene.SceneDataCB>();
                                                }
                                                undoInfo.Add(undo);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (id != null)
                    {
                        // The anchor is moved only when select is true and at least one entry was
                        // imported.
                        m_scg.SetSelectAncher(m_scnFile.m_header.m_fileNo, (MiniScene.MiniSceneId)id);
                    }
                    // The variant check is started even when no entry was imported.
                    m_scg.StartCheckVariantTimer();

                    if (undoInfo != null && undoInfo.Count() > 0)
                    {
                        // The buffer is stored with the sync camera number as it was before the
                        // reset to -1 below, which UndoScn later restores.
                        m_scg.SetUndoBuffer(m_scnFile.m_header.m_fileNo, m_msu.MsuSceneSyncCamNo, undoInfo);
                    }

                    if (updated)
                    {
                        m_scnFile.IsDirty = true;
                        // Edited data no longer matches what was synced from a camera, so the
                        // window's sync camera is cleared to -1.
                        m_msu.MsuSceneSyncCamNo = -1;
                    }
                }
            }
            // true means the import was not cancelled, not that anything changed.
            return true;
        }

        /// <summary>
        /// ミニシーンをドロップで入れる。
        /// </summary>
        public bool ImportScnFile(System.Windows.IDataObject data)
        {
            if (m_scnFile == null)
            {
                return false;
            }

            string format = System.Windows.DataFormats.GetDataFormat("PC-MSU SceneFile").Name;
            if (data != null && data.GetDataPresent(format))
            {
                SceneFileCB fileCB = (SceneFileCB)data.GetData(format);
                if (fileCB != null)
                {
                    // The group is asked to move the dragged scene to this scene's place, with
                    // each file number reduced by one before it is passed; the method returns true
                    // whether or not a package was found.
                    m_scg.MoveScn(fileCB.SceneNo - 1, m_scnFile.m_header.m_fileNo - 1);
                    return true;
                }
            }
            return true;
        }

        /// <summary>
        /// ミニシーン編集取消
        /// </summary>
        public bool UndoScn()
        {
            if (m_scnFile == null)
            {
                return false;
            }

            // Undo runs only when the group reports a positive UndoNo and a non-empty buffer.
            if (m_scg.UndoNo > 0 && m_scg.UndoBuffer != null && m_scg.UndoBuffer.Count() > 0)
            {
                bool updated = false;
                List<MiniScene.SceneDataCB> redoInfo = null;
                foreach (MiniScene.SceneDataCB dataCB in m_scg.UndoBuffer)
                {
                    if (dataCB != null)
                    {
                        // Undo entries go back through the same Import as a drop, and each call
                        // returns what it overwrote as redo data.
                        foreach (MiniScene.IMiniScene scn in m_controls)
                        {
                            // コントロール取得
                            if (scn != null && dataCB.Id == scn.PanelId)
                            {
                                MiniScene.SceneDataCB redo = null;

                                if (scn.Import(dataCB, ref redo) == true)
                                {
                                    updated = true;

                                    if (redo != null)
                                    {
                                        if (redoInfo == null)
                                        {
                                            redoInfo = new List<MiniScene.SceneDataCB>();
                                        }
                                        redoInfo.Add(redo);
                                    }
                                }
                            }
                        }
                    }
                }

                // camNo defaults to the current sync camera.
                int camNo = m_msu.MsuSceneSyncCamNo;
                if (redoInfo != null && redoInfo.Count() > 0)
                {
                    // The sync camera saved with the undo buffer must be read before SetUndoBuffer
                    // below overwrites it with the current one, since the redo data then becomes
                    // the new undo buffer; repeated undos therefore swap back and forth.
                    camNo = m_scg.UndoSceneSyncCamNo;

                    // アンドゥの場合でも当時の親選択で設定
                    m_scg.SetUndoBuffer(m_scnFile.m_header.m_fileNo, m_msu.MsuSceneSyncCamNo, redoInfo);
                }

                if (updated)
                {
                    // A dirty file gets back the group's UndoDirty value and the saved sync
                    // camera; a clean file is marked dirty because the undo changed its data.
                    if (m_scnFile.IsDirty)
                    {
                        m_scnFile.IsDirty = m_scg.UndoDirty;
                        m_msu.MsuSceneSyncCamNo = camNo;
                    }
                    else
                    {
                        m_scnFile.IsDirty = true;
                    }
                }
            }
            return true;
        }
    }
}
