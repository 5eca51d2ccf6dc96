/*
 * Converts between strings, byte arrays, hex text and integers, and from millimetres to inches.
 * Text always goes through the UTF-8 encoding returned by GetEncoding. The private LongToByte and
 * ByteToLong split integers into little-endian bytes and assemble them again, and the public
 * UInt16 and UInt32 wrappers call them with a chosen byte count. Fixed-size string fields are
 * zero-padded on write and cut at the first zero byte on read. StrToByte and ByteToStr therefore
 * round-trip any text that contains no zero character.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Common.Util
{
    /// <summary>
    /// サイズなどを様々なコードへ変換するクラス。
    /// </summary>
    public class ConvertUtil
    {
        #region 定数
        private const bool IS_ENDIAN = false;
        #endregion

        #region エンコードを取得
        /// <summary>
        /// エンコード(UTF-8)を取得
        /// </summary>
        /// <returns>エンコード</returns>
        public static Encoding GetEncoding()
        {
            // Every text conversion here uses this one encoding, so encoded and decoded bytes
            // always agree.
            return Encoding.UTF8;
        }
        #endregion

        #region 文字列からバイト配列
        /// <summary>
        /// このインスタンスの値を、Encoding を使用して、バイト配列にエンコードします。
        /// </summary>
        /// <param name="data">バイト配列に変換するための文字列</param>
        /// <returns>バイト配列</returns>
        public static byte[] StrToByte(string data)
        {
            // Sizes the array to the exact UTF-8 length: ABC gives 3 bytes, and あ also gives 3.
            return StrToByte(data, GetEncoding().GetByteCount(data ?? string.Empty));
        }

        /// <summary>
        /// このインスタンスの値を、Encoding を使用して、size分のバイト配列にエンコードします。
        /// </summary>
        /// <param name="data">バイト配列に変換するための文字列</param>
        /// <param name="size">バイト配列のサイズ</param>
        /// <returns>バイト配列</returns>
        public static byte[] StrToByte(string data, int size)
        {
            byte[] result = new byte[size];
            // Null or empty text yields an all-zero array of the requested size.
            if (string.IsNullOrEmpty(data))
            {
                return result;
            }

            // 文字列をバイト列に変換する
            byte[] buff = GetEncoding().GetBytes(data);

            int length = 0;
            // Size 0 takes the encoded length. A larger size zero-pads, so ABC with size 5 gives
            // 41 42 43 00 00. A smaller size truncates, so あい with size 4 keeps あ and one byte of
            // い.
            if (size <= 0)
            {
                size = buff.Length;
                length = buff.Length;
            }
            else if (size > buff.Length)
            {
                length = buff.Length;
            }
            else
            {
                length = size;
            }

            // バッファを作成して先頭部分にデータを乗せる
            result = new byte[size];

            // バイト列をコピーする
            System.Buffer.BlockCopy(buff, 0, result, 0, length);

            return result;
        }
        #endregion

        #region バイト配列から文字列
        /// <summary>
        /// Encoding を使用して、指定したバイト配列を中の一部（サイズ数分）を文字列にデコードするメソッド
        /// </summary>
        /// <param name="data">入力バイト配列</param>
        /// <param name="index">読み込みのスタート位置</param>
        /// <param name="size">サイズ</param>
        /// <returns>デコード後の文字列</returns>
        public static string ByteToStr(byte[] data, int index, int size)
        {
            // "0"までの長さを求める
            int length = size;
            // Scans at most size bytes from index for the first zero byte, which ends the string.
            // For example, 41 42 00 43 read from 0 with size 4 gives AB. index + size must stay
            // within the array, or the scan throws IndexOutOfRangeException.
            for (int i = index; i < (index + size); ++i)
            {
                if (data[i] == 0)
                {
                    length = i - index;
                    break;
                }
            }

            if (length <= 0)
            {
                // A zero byte at index, or a size of 0, gives an empty string.
                return string.Empty;
            }

            // 文字列に変換して返す
            return GetEncoding().GetString(data, index, length);
        }
        #endregion

        #region バイトから16進で表記された文字列
        /// <summary>
        /// Byteを16進数表記のstringに変換する
        /// </summary>
        /// <param name="data">byte</param>
        /// <returns>16進数表記のstring</returns>
        public static string ByteToHexStr(byte data)
        {
            // Convert.ToString gives lowercase digits with no padding, so 0x0A becomes a and then
            // 0a. The array overloads give uppercase instead.
            string result = System.Convert.ToString(data, 16);
            if (result.Length <= 1)
            {
                result = "0" + result;
            }

            return result;
        }

        /// <summary>
        /// バイト配列を16進数表記のstringに変換する
        /// </summary>
        /// <param name="data">byte[]</param>
        /// <returns>16進数表記のstring</returns>
        public static string ByteToHexStr(byte[] data)
        {
            // No separators: the bytes 0A FF become 0AFF.
            return ByteToHexStr(data, data.Length, false);
        }

        /// <summary>
        /// バイト配列を16進数表記のstringに変換する
        /// </summary>
        /// <param name="data">byte[]</param>
        /// <param name="isSpace">空白を挿入するか</param>
        /// <returns>16進数表記のstring</returns>
        public static string ByteToHexStr(byte[] data, bool isSpace)
        {
            return ByteToHexStr(data, data.Length, isSpace);
        }

        /// <summary>
        /// バイト配列を16進数表記のstringに変換する
        /// </summary>
        /// <param name="data">byte[]</param>
        /// <param name="length">長さ</param>
        /// <param name="isSpace">空白を挿入するか</param>
        /// <returns>16進数表記のstring</returns>
        private static string ByteToHexStr(byte[] data, int length, bool isSpace)
        {
            //16進数表記への変換
            string space;
            if (isSpace)
            {
                space = " ";
            }
            else
            {
                space = string.Empty;
            }

            // A length beyond the array is cut to the array's size. An empty array gives an empty
            // string.
            if (length > data.Length)
            {
                length = data.Length;
            }

            string result = System.BitConverter.ToString(data, 0, length);
            // BitConverter separates bytes with dashes, as in 0A-FF. The dashes are replaced by a
            // space or removed.
            return result.Replace("-", space);
        }
        #endregion

        #region バイト配列サイズ指定
        /// <summary>
        /// Uint16を指定したサイズのByte配列に変換する
        /// </summary>
        /// <param name="data">変換したいushort</param>
        /// <param name="size">作るbyte配列のサイズ</param>
        /// <returns>サイズByteに変換されたushort</returns>
        public static byte[] Uint16ToByte(ushort data, int size)
        {
            // Little-endian: 0x1234 with size 4 gives 34 12 00 00.
            return LongToByte(data, size);
        }

        /// <summary>
        /// 指定したサイズ分のByte配列をUInt16に変換する
        /// </summary>
        /// <param name="data">byte配列</param>
        /// <param name="index">読み込み開始地点</param>
        /// <param name="size">読み込むサイズ</param>
        /// <returns>UInt16</returns>
        public static ushort ByteToUInt16(byte[] data, int index, int size)
        {
            // Reads size bytes from index as little-endian, lowest byte first, and keeps the low
            // 16 bits. For example, 34 12 gives 0x1234.
            return (ushort)ByteToLong(data, index, size);
        }

        /// <summary>
        /// UInt32の値を指定したサイズのByte配列に変換する
        /// </summary>
        /// <param name="data">変換したいuint</param>
        /// <param name="size">作るbyte配列のサイズ</param>
        /// <returns>サイズByteに変換されたuint</returns>
        public static byte[] UInt32ToByte(uint data, int size)
        {
            // Same byte layout as Uint16ToByte, with the wider range of uint.
            return LongToByte(data, size);
        }

        /// <summary>
        /// 指定したサイズ分のByte配列をuintに変換する
        /// </summary>
        /// <param name="data">byte配列</param>
        /// <param name="index">読み込み開始地点</param>
        /// <param name="size">読み込むサイズ</param>
        /// <returns>UInt32</returns>
        public static uint ByteToUInt32(byte[] data, int index, int size)
        {
            // The cast keeps the low 32 bits of however many bytes were read.
            return (uint)ByteToLong(data, index, size);
        }

        /// <summary>
        /// LongをByte配列に変換する
        /// </summary>
        /// <param name="data">変換したいlong</param>
        /// <param name="size">サイズ</param>
        /// <returns>サイズByteに変換されたlong</returns>
        private static byte[] LongToByte(long data, int size)
        {
            return LongToByte(data, size, false);
        }

        /// <summary>
        /// LongをByte配列に変換する
        /// </summary>
        /// <param name="data">変換したいlong</param>
        /// <param name="size">サイズ</param>
        /// <param name="isBigEndian">ビッグエンディアンの変換ならtrue，リトルエンディアンの変換ならfalse</param>
        /// <returns>サイズByteに変換されたlong</returns>
        private static byte[] LongToByte(long data, int size, bool isBigEndian)
        {
            List<byte> list = new List<byte>();
            byte[] byte8;
            long tmp = data;

            // Zero or positive values emit bytes, lowest first, only while bits remain, so 0 emits
            // no bytes.
            if (tmp >= 0)
            {
                while (tmp > 0)
                {
                    list.Add((byte)(tmp & 0xff));
                    tmp >>= 8;
                }
            }
            else
            {
                // Negative values emit exactly size bytes of their two's-complement form, so -1
                // with size 2 gives FF FF. A size of 0 emits no bytes.
                for (int i = 0; i < size; i++)
                {
                    list.Add((byte)(tmp & 0xff));
                    tmp >>= 8;
                }
            }

            // A size of 0 or below uses the number of bytes emitted. A size that is too small is
            // widened rather than dropping bits, so 0x123456 with size 2 gives three bytes. The
            // value 0 with size 0 gives an empty array.
            if (size <= 0)
            {
                size = list.Count;
            }
            else if (size < list.Count)
            {
                size = list.Count;
            }

            byte8 = new byte[size];

            if (isBigEndian)
            {
                int p = size - 1;
                foreach (byte val in list)
                {
                    byte8[p] = val;
                    p--;
                }
            }
            else
            {
                // Writes the lowest byte first. Unused high positions stay 0, which zero-pads
                // positive values.
                int p = 0;
                foreach (byte val in list)
                {
                    byte8[p] = val;
                    p++;
                }
            }

            return byte8;
        }

        /// <summary>
        /// Byte配列からlongに変換する
        /// </summary>
        /// <param name="data">byte配列</param>
        /// <param name="index">読み込み開始地点</param>
        /// <param name="size">読み込むサイズ</param>
        /// <returns>変換結果のlong</returns>
        private static long ByteToLong(byte[] data, int index, int size)
        {
            return ByteToLong(data, index, size, false, false);
        }

        /// <summary>
        /// Byte配列からlongに変換する
        /// </summary>
        /// <param name="data">byte配列</param>
        /// <param name="index">読み込み開始地点</param>
        /// <param name="size">読み込むサイズ</param>
        /// <param name="isBigEndian">ビッグエンディアンの変換ならtrue，リトルエンディアンの変換ならfalse</param>
        /// <param name="isMark">マイナスありならtrue，マイナスなしならfalse</param>
        /// <returns>変換結果のlong</returns>
        private static long ByteToLong(byte[] data, int index, int size, bool isBigEndian, bool isMark)
        {
            long val = 0;

            if (isBigEndian)
            {
                for (int i1 = index; i1 < (index + size); i1++)
                {
                    val <<= 8;
                    val += data[i1];
                }
            }
            else
            {
                // Starts from the highest address and shifts left, so the byte at index ends up
                // lowest: 34 12 gives 0x1234, which is 4660. Reading more than 8 bytes shifts the
                // earliest ones out of the long.
                for (int i1 = index + size - 1; i1 >= index; i1--)
                {
                    val <<= 8;
                    val += data[i1];
                }
            }

            if (isMark)
            {
                val = ULongToLong(val, size);
            }

            return val;
        }

        /// <summary>
        /// 符号付きのByte配列からのlongに変換する場合のlongの整修処理
        /// </summary>
        /// <param name="data">ビット配列</param>
        /// <param name="size">サイズ</param>
        /// <returns>整修結果のlong</returns>
        private static long ULongToLong(long data, int size)
        {
            long val = 0;

            if ((data & (0x80 << (8 * (size - 1)))) > 0)
            {
                long m1 = 0;
                for (int i1 = 0; i1 < size; i1++)
                {
                    m1 <<= 8;
                    m1 += 0xff;
                }

                val = data - m1 - 1;
            }
            else
            {
                val = data;
            }

            return val;
        }
        #endregion

        #region mmからinchへの変換＋小数点切り捨て
        /// <summary>
        /// 実数をミリからインチに変換する指定した桁数以降を切り捨てて返す
        /// </summary>
        /// <param name="mm">ミリ</param>
        /// <returns>インチ</returns>
        public static double MillimeterToInch(double mm)
        {
            // One millimetre is 1/25.4 inch. 100 mm gives 3.937…, which is cut to 3.9.
            double inch = 0.0393700787401575;
            //小数第"1"位まで返す
            int digits = 1;
            return ToRoundDown(mm * inch, digits);
        }

        /// <summary>
        /// 指定した桁数以降を切り捨てて返す
        /// </summary>
        /// <param name="value">実数</param>
        /// <param name="digits">小数部分の桁数</param>
        /// <returns>指定した桁数以降で切り捨てされた実数。</returns>
        public static double ToRoundDown(double value, int digits)
        {
            // Multiplies by 10 to the power of digits, drops the fraction toward zero and divides
            // back. With 1 digit, 2.78 gives 2.7 and -2.78 gives -2.7.
            double cut = Math.Pow(10, digits);

            if (value > 0.0)
            {
                return Math.Floor(value * cut) / cut;
            }
            else
            {
                return Math.Ceiling(value * cut) / cut;
            }
        }
        #endregion
    }
}
