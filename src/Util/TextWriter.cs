/*
 * Collects text lines in memory and writes them to one file in a single pass. Callers construct it
 * with a path, then call FileOpen to create or empty the file and start an empty buffer. They add
 * lines with AddLine, write them with WriteFile, and call Dispose to release the file. In code
 * inside namespace Common.Util, the simple name TextWriter means this class even where System.IO
 * is imported at file level.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Common.Util
{
    /// <summary>
    /// 指定したパスへテキストファイルを書き出すクラス.
    /// </summary>
    public class TextWriter : IDisposable
    {
        #region 定数
        /// <summary>読み込み文字コード</summary>
        const string TEXT_ENCODE = "UTF-8";
        #endregion

        #region フィールド
        /// <summary>ファイルストリーム</summary>
        FileStream fileStream;

        /// <summary>ストリームライター</summary>
        StreamWriter streamWriter;

        /// <summary>出力するファイルのパス</summary>
        string filePath;

        /// <summary>出力内容を格納する連想配列</summary>
        List<string> stringBuf;
        #endregion

        #region 変数
        /// <summary>重複する呼び出しを検出するため</summary>
        private bool disposedValue;
        #endregion

        #region クラスを初期化
        /// <summary>
        /// クラスを初期化
        /// </summary>
        /// <param name="path">出力先ファイルパス</param>
        public TextWriter(string path)
        {
            this.disposedValue = false;
            // Only stores the path. Nothing touches the file until FileOpen is called.
            this.filePath = path;
        }
        #endregion

        #region FileOpen
        /// <summary>
        /// FileOpen
        /// </summary>
        /// <returns>Flag</returns>
        public bool FileOpen()
        {
            string errorMessage = string.Empty;
            // Throws away the error text, so a false result is the only sign of failure.
            return FileOpen(ref errorMessage);
        }
        #endregion

        #region 書き込み処理
        /// <summary>
        /// ファイルに書き込む
        /// </summary>
        /// <returns>書き込めた行数を返す</returns>
        public int WriteFile()
        {
            string errorMessage = string.Empty;
            // Returns -1 on failure, otherwise the number of lines written.
            return WriteFile(ref errorMessage);
        }
        #endregion

        #region 列項目を追加
        /// <summary>
        /// 列項目を追加
        /// </summary>
        /// <param name="columnText">列項目文字列</param>
        public void AddLine(params string[] columnText)
        {
            // Calls made after Dispose throw ObjectDisposedException.
            if (this.disposedValue)
            {
                throw new ObjectDisposedException("すでにオブジェクトは破棄されています。");
            }

            string line = string.Empty;
            string tabChar = string.Empty;
            // Joins the columns with a tab, so AddLine("a", "b") buffers the single line a<TAB>b.
            for (int i = 0; i < columnText.Length; i++)
            {
                line += tabChar + columnText[i];
                tabChar = "\t";
            }

            // Lines stay in memory until WriteFile. The buffer is created only by a successful
            // FileOpen.
            this.stringBuf.Add(line);
        }
        #endregion

        /// <summary>
        /// 破棄
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #region private関数

        /// <summary>
        /// FileOpen
        /// 適用文字コード：UTF-8
        /// </summary>
        /// <param name="errorMessage">エラーメッセージ</param>
        /// <returns>flag</returns>
        private bool FileOpen(ref string errorMessage)
        {
            // Encoding.GetEncoding("UTF-8") returns a UTF-8 encoding with a byte order mark, so
            // the file written starts with one.
            return FileOpen(TEXT_ENCODE, ref errorMessage);
        }

        /// <summary>
        /// FileOpen
        /// 適用文字コード：指定
        /// </summary>
        /// <param name="encode">文字コード</param>
        /// <param name="errorMessage">エラーメッセージ</param>
        /// <returns>flag</returns>
        private bool FileOpen(string encode, ref string errorMessage)
        {
            if (this.disposedValue)
            {
                throw new ObjectDisposedException("すでにオブジェクトは破棄されています。");
            }

            try
            {
                // FileMode.Create makes a new file or empties an existing one, and FileShare.None
                // keeps other openers out until Dispose. A missing folder or a locked file ends up
                // in the catch and returns false.
                this.fileStream = new FileStream(this.filePath, FileMode.Create, FileAccess.Write, FileShare.None);
                this.streamWriter = new StreamWriter(this.fileStream, Encoding.GetEncoding(encode));
                this.stringBuf = new List<string>();
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// ファイルに書き込む
        /// </summary>
        /// <param name="errorMessage">エラーメッセージ</param>
        /// <returns>書き込めた行数を返す</returns>
        private int WriteFile(ref string errorMessage)
        {
            if (this.disposedValue)
            {
                throw new ObjectDisposedException("すでにオブジェクトは破棄されています。");
            }

            int result = 0;

            try
            {
                // Passes an empty header, so only the buffered lines are written.
                result = ListToFile(this.stringBuf, string.Empty, this.streamWriter);
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return -1;
            }

            return result;
        }

        /// <summary>
        /// ファイルに書き込む
        /// </summary>
        /// <param name="dataSource">保持している連想配列</param>
        /// <param name="headerText">ヘッダ項目文字列</param>
        /// <param name="writer">ストリーム</param>
        /// <returns>書き込めた行数を返す</returns>
        private int ListToFile(List<string> dataSource, string headerText, StreamWriter writer)
        {
            int rowCount = 0;
            if (!string.IsNullOrEmpty(headerText))
            {
                writer.WriteLine(headerText);
            }

            // Each line ends with the writer's NewLine, which is Environment.NewLine by default.
            // The buffer is not cleared, so a second WriteFile writes the same lines again after
            // the first set.
            foreach (string row in dataSource)
            {
                writer.WriteLine(row);
                rowCount++;
            }

            // Flush pushes the text to the file while keeping it open. The returned count does not
            // include a header line.
            writer.Flush();
            return rowCount;
        }
        #endregion

        #region IDisposable Support
        private void Dispose(bool disposing)
        {
            // Disposing the StreamWriter also closes the FileStream beneath it, and the later
            // Dispose on the stream has no further effect.
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    if (this.streamWriter != null)
                    {
                        this.streamWriter.Dispose();
                    }

                    if (this.fileStream != null)
                    {
                        this.fileStream.Dispose();
                    }
                }
            }

            // The object is marked as disposed on every call, so later calls to the public methods
            // throw.
            this.disposedValue = true;
        }
        #endregion
    }
}
