/*
 * Turns a string into a fixed-length SHA-512 digest in hexadecimal. The public overload encodes
 * the text as UTF-8 through ConvertUtil.StrToByte. The private overload joins any number of byte
 * arrays end to end, hashes the result, and has ConvertUtil.ByteToHexStr render the 64-byte digest
 * as 128 uppercase hex characters with no separators.
 */
using System.Security.Cryptography;

namespace Common.Util
{
    /// <summary>
    /// 暗号化ユーティリティクラス.
    /// </summary>
    public class CryptoUtil
    {
        /// <summary>
        /// Equal strings always give equal digests. An empty string hashes a zero-length array.
        /// </summary>
        public static string ComputeHash(string value)
        {
            // 文字列をバイト配列に変換
            byte[] data = ConvertUtil.StrToByte(value);

            return ComputeHash(data);
        }

        #region Member
        /// <summary>共通鍵</summary>
        static readonly byte[] KEY = new byte[24];

        /// <summary>初期化ベクトル</summary>
        static readonly byte[] IV = new byte[8];
        #endregion

        #region Method
        private static string ComputeHash(params byte[][] values)
        {
            if (values == null)
            {
                return(string.Empty);
            }

            // (arr1.Length + arr2.Length + ...) のバイト配列を生成
            int size = 0;
            // The first pass adds up the lengths so the joined buffer is allocated once. For
            // arrays of 3 and 5 bytes it is 8 bytes long.
            foreach (byte[] data in values)
            {
                size += data.Length;
            }
            byte[] origin = new byte[size];

            // arr1, arr2, ... の順に origin を連結
            int offset = 0;
            foreach (byte[] data in values)
            {
                // The second pass copies each array straight after the previous one. Hashing {1,2}
                // and {3} together therefore gives the same digest as hashing {1,2,3}.
                System.Buffer.BlockCopy(data, 0, origin, offset, data.Length);
                offset += data.Length;
            }

            // SHA アルゴリズムのハッシュの計算
            SHA512CryptoServiceProvider shaProvider = new SHA512CryptoServiceProvider();
            byte[] digest = shaProvider.ComputeHash(origin);
            // Clear releases the provider's resources once the digest has been taken.
            shaProvider.Clear();

            // 文字列表現を返す
            return ConvertUtil.ByteToHexStr(digest);
        }
        #endregion
    }
}
