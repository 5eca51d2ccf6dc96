/*
 * Stand-in for the maker's own logging framework, which is not available here. It holds only the
 * two members the library calls, and writes each error as one line to standard error, the
 * exception's text after it where one is given.
 */
using System;

namespace Framework.Util.Log
{
    /// <summary>
    /// エラーログ出力（代替）
    /// </summary>
    public static class LogManager
    {
        /// <summary>
        /// エラーを出力する
        /// </summary>
        /// <param name="format">書式</param>
        /// <param name="args">引数</param>
        public static void Error(string format, params object[] args)
        {
            Console.Error.WriteLine(string.Format(format, args));
        }

        /// <summary>
        /// 例外付きでエラーを出力する
        /// </summary>
        /// <param name="e">例外</param>
        /// <param name="format">書式</param>
        /// <param name="args">引数</param>
        public static void Error(Exception e, string format, params object[] args)
        {
            Console.Error.WriteLine(string.Format(format, args) + ": " + e.Message);
        }
    }
}
