/*
 * Looks up localized strings in the assembly's resources by a key built from an ID, a category and
 * a five-digit message number.
 */
namespace Common.Util
{
    /// <summary>
    /// リソースに関するユーティリティクラス。
    /// </summary>
    public class ResourceUtil
    {
        /// <summary>
        /// IDと分類とメッセージNo.より、リソースから文字列を取得する
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="bunrui">分類</param>
        /// <param name="messageNo">メッセージNo.</param>
        /// <returns>文字列</returns>
        public static string GetString(string id, string bunrui, int messageNo)
        {
            // Message number 12 becomes 00012. Numbers wider than five digits keep all of their
            // digits.
            return GetString(id, bunrui, messageNo.ToString("00000"));
        }

        /// <summary>
        /// IDと分類とメッセージNo.とオフセットより、リソースから文字列を取得する
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="bunrui">分類</param>
        /// <param name="messageNo">メッセージNo.</param>
        /// <param name="offset">オフセット</param>
        /// <returns>文字列</returns>
        public static string GetString(string id, string bunrui, int messageNo, int offset)
        {
            // The offset is added before formatting, so 100 with offset 5 looks up 00105.
            return GetString(id, bunrui, (messageNo + offset).ToString("00000"));
        }

        /// <summary>
        /// IDと分類とメッセージNo.より、リソースから文字列を取得する
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="bunrui">分類</param>
        /// <param name="messageNo">メッセージNo.</param>
        /// <returns>文字列</returns>
        private static string GetString(string id, string bunrui, string messageNo)
        {
            string key = string.Format("{0}_{1}_{2}", id, bunrui, messageNo);
            // ResourceManager.GetString picks the resource set for the current UI culture and
            // returns null when no resource has the key.
            return Common.Properties.Resources.ResourceManager.GetString(key);
        }
    }
}
