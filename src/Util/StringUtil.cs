/*
 * Checks and normalizes text typed by users or read from files. The IsFormat overloads all end in
 * one regex check whose pattern depends on the format type and the length bounds. The TryParse
 * overloads first turn full-width characters into half-width ones with StringNarrow, writing the
 * result back through ref, and then parse a number. GetByteCount measures display width, counting
 * non-ASCII characters as two except under French.
 */
using System;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic;
using System.Globalization;
using System.Linq;
using Framework.Util.Log;
using System.Threading;

namespace Common.Util
{
    /// <summary>
    /// 明確な数値表記方法を定義したクラス
    /// </summary>
    public class StringUtil
    {
        /// <summary>
        /// 指定した第1引数が、第2引数の型の形式であることを判定する。
        /// </summary>
        /// <param name="value">判定対象の文字列</param>
        /// <param name="format">形式種別</param>
        /// <returns>判定結果</returns>
        public static bool IsFormat(string value, FormatType format)
        {
            // A length of 0 turns the length bound off, so the pattern accepts any non-empty run
            // of the allowed characters.
            return IsFormat(value, format, 0);
        }

        /// <summary>
        /// 指定した第1引数が、第2引数の型かつ第3引数の桁数の形式であることを判定する。
        /// </summary>
        /// <param name="value">判定対象の文字列</param>
        /// <param name="format">形式種別</param>
        /// <param name="length">桁数</param>
        /// <returns>判定結果</returns>
        public static bool IsFormat(string value, FormatType format, int length)
        {
            // Uses the same value as minimum and maximum, so a length of 4 demands exactly four
            // characters.
            return IsFormat(value, format, length, length);
        }

        /// <summary>
        /// 指定した第1引数が、第2引数の型かつ第3引数の桁数(最小)-第4引数の桁数(最大)の形式であることを判定する。
        /// </summary>
        /// <param name="value">判定対象の文字列</param>
        /// <param name="format">形式種別</param>
        /// <param name="minLength">桁数(最小)</param>
        /// <param name="maxLength">桁数(最大)</param>
        /// <returns>判定結果</returns>
        public static bool IsFormat(string value, FormatType format, int minLength, int maxLength)
        {
            string formatStr;
            // 正規表現によりvalueがformat形式かどうかをチェックする。
            switch (format)
            {
                // 英数字判定
                case FormatType.Aa9:
                    // With minLength above 0 the pattern uses {min,max}. maxLength must then be at
                    // least minLength, or the Regex constructor throws ArgumentException.
                    if (minLength > 0)
                    {
                        formatStr = "^[a-zA-Z0-9]{" + minLength.ToString() + "," + maxLength.ToString() + "}$";
                    }
                    else
                    {
                        formatStr = "^[a-zA-Z0-9]+$";
                    }
                    break;
                // 数字判定
                case FormatType.Num:
                    if (minLength > 0)
                    {
                        formatStr = "^[0-9]{" + minLength.ToString() + "," + maxLength.ToString() + "}$";
                    }
                    else
                    {
                        formatStr = "^[0-9]+$";
                    }
                    break;
                // 小数判定
                case FormatType.Decimal:
                    // Ignores the length bounds. It accepts 0, 12 or 3.25 but rejects 01, .5, 1.
                    // and any sign.
                    formatStr = "^([1-9]\\d*|0)(\\.\\d+)?$";
                    break;
                // 半角判定
                case FormatType.Han:
                    if (minLength > 0)
                    {
                        // Covers printable ASCII from space to tilde. Half-width text with spaces
                        // passes, while tabs and full-width characters fail.
                        formatStr = "^[\\x20-\\x7E]{" + minLength.ToString() + "," + maxLength.ToString() + "}$";
                    }
                    else
                    {
                        formatStr = "^[\\x20-\\x7E]+$";
                    }
                    break;
                // YYYY/MM
                case FormatType.YyyyMm:
                    // Checks only the layout of the digits, so 9999/99 passes. No month or day
                    // range is checked.
                    formatStr = "^\\d{4}/\\d{2}$";
                    break;
                // YYYY/MM/DD
                case FormatType.YyyyMmDd:
                    formatStr = "^\\d{4}/\\d{2}/\\d{2}$";
                    break;
                default:
                    // An unlisted format type fails without building a pattern.
                    return false;
            }

            Regex regex = new Regex(formatStr);
            // value must not be null, because Match throws ArgumentNullException on null.
            Match match = regex.Match(value);
            if (!match.Success)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 文字列strをint型の10進数に変換し、value へ格納する。
        /// </summary>
        /// <param name="str">変換したい数字を表す文字列</param>
        /// <param name="value">格納する変数</param>
        /// <returns>変換可否</returns>
        public static bool TryParse(ref string str, out int value)
        {
            value = 0;
            // Narrows the text in place before parsing, so the caller's string is rewritten as
            // well: a full-width １２３ becomes 123 and parses to 123. The result of StringNarrow is
            // not checked, so if narrowing fails the original text is parsed.
            StringNarrow(ref str);
            // int.TryParse uses the current culture and allows surrounding white space and a
            // leading sign. On failure, value is 0.
            if (!int.TryParse(str, out value))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 文字列strをdouble型の10進数に変換し、value へ格納する。
        /// 設定ファイルには「ピリオド表記」で出力される
        /// </summary>
        /// <param name="str">変換したい数字を表す文字列</param>
        /// <param name="value">格納する変数</param>
        /// <returns>変換可否</returns>
        public static bool TryParse(ref string str, out double value)
        {
            // The invariant culture is tried first, so 1.5 reads as 1.5 everywhere. The current
            // culture is tried only if that fails, so under fr-FR 1,5 also reads as 1.5.
            // NumberStyles.Float allows a sign, a decimal point and an exponent, but no thousands
            // separators.
            value = 0;

            //全角(英数カナ)→半角(英数カナ)
            StringNarrow(ref str);

            /*
             * doubleへの変換
             * このプログラム内では、このメソッドを呼び出す前に中国語→アラビア数字は終わっている
             * 日本語環境はJaJP　シャープ、マイナス、小数点fがある
             * フランス語環境はFrFR　シャープ、ピリオド、カンマがある
             */
            if (!double.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture.NumberFormat, out value))
            {
                //ほぼ残らず入る
                if (!double.TryParse(str, NumberStyles.Float, CultureInfo.CurrentCulture.NumberFormat, out value))
                {
                    // Both attempts failed. value is 0, and str keeps its narrowed form.
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// VisualBasicライブラリを使って全角英数，半角カタカナを半角に，ひらがなを全角カタカナ のみ変換する。
        /// </summary>
        /// <param name="str">全角数字</param>
        /// <returns>実行結果</returns>
        public static bool StringNarrow(ref string str)
        {
            //VisualBasicのライブラリを使用．LCIDは日本語(1041)を指定する
            //LCIDテーブルは　https://msdn.microsoft.com/ja-jp/library/cc233982.aspx
            try
            {
                // StrConv with VbStrConv.Narrow and LCID 1041, the Japanese locale, turns
                // full-width letters, digits and katakana into half-width forms whatever the
                // current culture is.
                str = Strings.StrConv(str, VbStrConv.Narrow, 1041);
            }
            catch(Exception ex)
            {
                LogManager.Error("Exception in Microsoft.VisualBasic.Strings.StrConv(Current LCID:{0})\n{1}\n{2}", Thread.CurrentThread.CurrentCulture.LCID.ToString(), ex.Message, ex.StackTrace);
                // On failure the exception is logged with the thread's LCID, and str is left as it
                // was.
                return false;
            }
            return true;
        }

        /// <summary>
        /// 文字列の長さを返す
        /// </summary>
        /// <param name="str">文字列</param>
        /// <returns>文字数(フランス語以外)</returns>
        public static int GetByteCount(string str)
        {
            int sum = 0;
            // Only the exact name fr-FR counts plain characters. fr-CA or fr-BE take the other
            // branch.
            if (System.Globalization.CultureInfo.CurrentCulture.Name == ConstUtil.TCultureName.FR)
            {
                sum = str.Length;
            }
            else
            {
                // Each char counts 1 if UTF-8 encodes it in one byte, which means ASCII, and 2
                // otherwise. Aあ therefore gives 3 here and 2 under fr-FR. A character outside the
                // BMP is two chars and counts 4.
                str.ToCharArray().ToList().ForEach(x => sum += (System.Text.Encoding.UTF8.GetByteCount(x.ToString()) == 1) ? 1 : 2);
            }
            return sum;
        }
    }
}
