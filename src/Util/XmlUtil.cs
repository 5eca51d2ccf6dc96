/*
 * Reads the text of named XML elements as a string, int or double, and deep-copies objects. The
 * int and double readers reuse the string reader and then parse the text. The double reader parses
 * through StringUtil.TryParse, so it also accepts full-width digits and a culture's own decimal
 * mark. DeepCopy round-trips a whole object graph through binary serialization and returns the new
 * copy.
 */
using System;
using System.Xml;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace Common.Util
{
    /// <summary>
    /// XMLに関するユーティリティクラス。
    /// </summary>
    public class XmlUtil
    {
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private XmlUtil()
        {
        }
        #endregion

        /// <summary>
        /// 与えられたXmlElementの要素の値を取得する。
        /// </summary>
        /// <param name="element">XmlElement</param>
        /// <param name="name">要素名</param>
        /// <param name="value">取得した値</param>
        /// <returns>取得結果</returns>
        public static bool GetValue(XmlElement element, string name, ref string value)
        {
            // GetElementsByTagName searches every descendant in document order, not only direct
            // children, so the first match at any depth is used.
            XmlNodeList nodeList = element.GetElementsByTagName(name);

            if (!IsValue(nodeList))
            {
                // value is left untouched when no element matches or the element is empty.
                return false;
            }

            // Takes the Value of the element's first child, which is its text when the element
            // begins with text.
            value = nodeList.Item(0).FirstChild.Value;

            return true;
        }

        /// <summary>
        /// 与えられたXmlElementの要素の値を取得する。
        /// </summary>
        /// <param name="element">XmlElement</param>
        /// <param name="name">要素名</param>
        /// <param name="value">取得した値</param>
        /// <returns>取得結果</returns>
        public static bool GetValue(XmlElement element, string name, ref int value)
        {
            string str = string.Empty;
            if (!GetValue(element, name, ref str))
            {
                return false;
            }

            // int.TryParse writes 0 into value when the text is not an integer, so the caller's
            // earlier value is lost even though false is returned.
            if (!int.TryParse(str, out value))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 与えられたXmlElementの要素の値を取得する。
        /// </summary>
        /// <param name="element">XmlElement</param>
        /// <param name="name">要素名</param>
        /// <param name="value">取得した値</param>
        /// <returns>取得結果</returns>
        public static bool GetValue(XmlElement element, string name, ref double value)
        {
            string str = string.Empty;

            //Ver1.40 チェックを強化
            if (!GetValue(element, name, ref str))
            {
                return false;
            }

            // Unlike the int reader, this narrows full-width text and parses with the invariant
            // culture first, then with the current culture. Under fr-FR, 1,5 is therefore
            // accepted.
            if (!StringUtil.TryParse(ref str, out value))
            {
                return false;
            }

            return true;
        }

        #region オブジェクトを丸ごとコピーして返す
        /// <summary>
        /// オブジェクトを丸ごとコピーして返す
        /// </summary>
        /// <typeparam name="T">型</typeparam>
        /// <param name="target">変数</param>
        /// <returns>型</returns>
        public static T DeepCopy<T>(T target)
        {
            T result;

            // BinaryFormatter copies private fields too. Every object reached must be marked
            // [Serializable], or Serialize throws SerializationException.
            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            try
            {
                formatter.Serialize(stream, target);
                stream.Position = 0;
                result = (T)formatter.Deserialize(stream);
            }
            finally
            {
                // The memory stream is closed even when serializing or deserializing fails.
                stream.Close();
            }

            return result;
        }
        #endregion

        /// <summary>
        /// 要素の値が正当か確認する。
        /// </summary>
        /// <param name="nodeList">XmlNode</param>
        /// <returns>比較結果</returns>
        private static bool IsValue(XmlNodeList nodeList)
        {
            // No matching element, or an element with no child such as <a/>, counts as having no
            // value.
            if (nodeList.Count <= 0 || nodeList.Item(0).FirstChild == null)
            {
                return false;
            }

            return true;
        }
    }
}
