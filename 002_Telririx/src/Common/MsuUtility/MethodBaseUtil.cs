/*
 * Builds a one-line chain of method names from the call stack, optionally with source file and
 * line, for the callers above whoever calls GetCallerTree.
 */
using System.Diagnostics;
using System.Linq;

namespace Telririx.Common.MsuUtility
{
    /// <summary>
    /// 呼び出し元メソッドの情報
    /// </summary>
    public static class MethodBaseUtil
    {
        /// <summary>
        /// 呼び出し元を depth 段までたどった文字列 ("A.B <- C.D <- ...")
        /// </summary>
        /// <param name="depth">たどる段数</param>
        /// <param name="withFileInfo">ファイル名と行番号を付ける</param>
        public static string GetCallerTree(int depth, bool withFileInfo)
        {
            // Skipping 2 frames drops GetCallerTree itself and its direct caller, so the chain
            // starts at the caller's caller.
            StackTrace trace = new StackTrace(2, withFileInfo);
            // Take(depth) stops early on a short stack; file info is appended only when a file
            // name is available for the frame.
            return string.Join(" <- ", trace.GetFrames().Take(depth).Select(f =>
                f.GetMethod().DeclaringType.Name + "." + f.GetMethod().Name +
                (withFileInfo && f.GetFileName() != null ? " (" + f.GetFileName() + ":" + f.GetFileLineNumber() + ")" : string.Empty)));
        }
    }
}
