/*
 * Holds the culture chosen for the program and applies it to the calling thread's formatting and
 * UI cultures.
 */
using System.Globalization;
using System.Threading;

namespace Common.Util
{
    /// <summary>
    /// スレッドに関するユーティリティクラス。
    /// </summary>
    public static class ThreadUtil
    {
        /// <summary>
        /// 現在のカルチャー
        /// </summary>
        public static CultureInfo CurrentCulture { get; set; }

        /// <summary>
        /// カレントスレッドのカルチャーを設定する
        /// </summary>
        public static void SetCurrentCulture()
        {
            // A null CurrentCulture leaves the thread unchanged. The culture is set only on the
            // thread that calls this method.
            if (CurrentCulture != null)
            {
                //カレントスレッドのカルチャーを変更し、WPFのコントロールも同じカルチャーで表示する
                Thread.CurrentThread.CurrentCulture = CurrentCulture;
                Thread.CurrentThread.CurrentUICulture = CurrentCulture;
            }
        }
    }
}
