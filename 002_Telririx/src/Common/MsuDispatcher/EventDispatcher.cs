/*
 * Runs every pending dispatcher item at Background priority or higher, by pushing a nested frame
 * that a queued Background callback then ends.
 */
using System.Windows.Threading;

namespace Telririx.Common.MsuDispatcher
{
    /// <summary>
    /// 待機中のディスパッチャ処理を実行する
    /// </summary>
    public static class EventDispatcher
    {
        public static void DoEvents()
        {
            DispatcherFrame frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background,
                new DispatcherOperationCallback(f => { ((DispatcherFrame)f).Continue = false; return null; }), frame);
            Dispatcher.PushFrame(frame);
        }
    }
}
