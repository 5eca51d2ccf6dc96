/*
 * Resolves folders and localized file locations relative to the running program. GetDirectoryName
 * reduces a path to a folder by checking what exists on disk. GetFilePath builds program folder,
 * baseDir, language code and fileName from the thread's current culture. If that localized file is
 * absent, it falls back to the same path without the language folder.
 */
using System.IO;

namespace Common.Util
{
    /// <summary>
    /// パスに関するユーティリティクラス。
    /// </summary>
    public class PathUtil
    {
        /// <summary>
        /// ファイルパスが指定されていたとき、ディレクトリ名に変換して返却する。
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <returns>ディレクトリ名</returns>
        public static string GetDirectoryName(string filePath)
        {
            string result;

            // A path to an existing file gives its parent folder, and an existing folder is
            // returned unchanged. A path that does not exist, including null, gives an empty
            // string.
            if (File.Exists(filePath))
            {
                result = Path.GetDirectoryName(filePath);
            }
            else if (Directory.Exists(filePath))
            {
                result = filePath;
            }
            else
            {
                result = string.Empty;
            }

            return result;
        }
        /// <summary>
        /// 言語を限定したパスを付加し設定
        /// </summary>
        /// <param name="baseDir">ベースパス</param>
        /// <param name="fileName">付加パス</param>
        /// <returns>設定パス</returns>
        public static string GetFilePath(string baseDir, string fileName)
        {
            string culture = string.Empty;

            System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CurrentCulture;
            // Only the first two letters of the culture name choose the folder, so ja-JP gives ja
            // and zh-TW gives zh. The prefixes are all different, so the order of these checks
            // does not change the result.
            if (ci.Name.StartsWith(ConstUtil.TLanguage.JA))
            {
                culture = ConstUtil.TLanguage.JA;
            }
            else if (ci.Name.StartsWith(ConstUtil.TLanguage.EN))
            {
                culture = ConstUtil.TLanguage.EN;
            }
            else if (ci.Name.StartsWith(ConstUtil.TLanguage.ZH))
            {
                culture = ConstUtil.TLanguage.ZH;
            }
            else if (ci.Name.StartsWith(ConstUtil.TLanguage.KO))
            {
                culture = ConstUtil.TLanguage.KO;
            }
            else if (ci.Name.StartsWith(ConstUtil.TLanguage.FR))
            {
                culture = ConstUtil.TLanguage.FR;
            }
            else if (ci.Name.StartsWith(ConstUtil.TLanguage.DE))
            {
                culture = ConstUtil.TLanguage.DE;
            }
            else if (ci.Name.StartsWith(ConstUtil.TLanguage.PL))
            {
                culture = ConstUtil.TLanguage.PL;
            }
            else if (ci.Name.StartsWith(ConstUtil.TLanguage.ES))
            {
                culture = ConstUtil.TLanguage.ES;
            }
            else if (ci.Name.StartsWith(ConstUtil.TLanguage.IT))
            {
                culture = ConstUtil.TLanguage.IT;
            }

            // Any unlisted culture, including the invariant culture whose name is empty, uses the
            // en folder.
            if (string.IsNullOrEmpty(culture))
            {
                //暫定：初期（定義できない言語のとき）は、英語
                culture = ConstUtil.TLanguage.EN;
            }

            // The first command-line element is the program's own path, so the base is the
            // program's folder, not the working directory.
            string path = System.Environment.GetCommandLineArgs()[0];
            path = System.IO.Path.GetDirectoryName(path);
            string filePath = System.IO.Path.Combine(path, baseDir);
            filePath = System.IO.Path.Combine(filePath, culture);
            filePath = System.IO.Path.Combine(filePath, fileName);

            // Example: with culture de-DE, baseDir Help and fileName a.txt, Help\de\a.txt under
            // the program folder is tried first, then Help\a.txt. The fallback path is returned
            // without checking that it exists.
            if (!File.Exists(filePath))
            {
                filePath = System.IO.Path.Combine(path, baseDir);
                filePath = System.IO.Path.Combine(filePath, fileName);
            }

            return filePath;
        }

    }
}
