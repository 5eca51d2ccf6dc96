/*
 * Loads errorMaster.xml into two static dictionaries of ErrorMaster keyed by code text, one from
 * projector elements and one from receiver elements, and GetData picks a dictionary by a side
 * selector. Each child element of a projector or receiver element becomes an entry holding its
 * code, display code, content and the cause and how pairs of its detail elements. The child named
 * otherData is stored under the key otherData with code 0 and answers lookups for unknown keys. If
 * several projector or receiver elements exist, the dictionary from the last one replaces the
 * earlier ones.
 */
using System.Collections.Generic;
using System.Xml;

using Common.Util;

namespace Common.Xml.Error
{
    /// <summary>
    /// エラーマスタXmlクラス
    /// </summary>
    public class ErrorMasterXml
    {
        #region プライベートな定数
        /// <summary> XMLファイルの格納ディレクトリ </summary> 
        private const string BASE_DIR = "Xml";
        /// <summary> XMLファイル名 </summary> 
        private const string FILE_PATH = "errorMaster.xml";
        /// <summary> 例外コード </summary>
        private const string EXCEPTION_CODE = "otherData";
        #endregion

        #region プライベートなメンバー
        /// <summary> プロジェクタエラーXmlマスタ </summary>
        private static Dictionary<string, ErrorMaster> projectorList = null;

        /// <summary> 受光器エラーXmlマスタ </summary>
        private static Dictionary<string, ErrorMaster> receiverList = null;


        #endregion

        #region パブリックメソッド

        /// <summary>
        /// errorMaster.xml から読み込む処理
        /// </summary>
        public static bool Read()
        {
            string filePath = PathUtil.GetFilePath(BASE_DIR, FILE_PATH);

			XmlDocument document = new XmlDocument();
			// With no resolver, external resources referenced by the file are not fetched while
			// loading.
			document.XmlResolver = null;
			document.Load(filePath);

            XmlElement root = document.DocumentElement;
            if (root == null)
            {
                return false;
            }

            XmlNodeList subNodeList;

            // Matches projector elements at any depth; each one builds its own dictionary, and the
            // last assigned wins.
            XmlNodeList projectorNodeList = root.GetElementsByTagName("projector");
            foreach (XmlElement projectorNode  in projectorNodeList)
            {
                var tempList = new Dictionary<string, ErrorMaster>();

                // The foreach casts each child to XmlElement, so a comment node placed directly
                // inside would make it throw InvalidCastException.
                foreach (XmlElement eNode in projectorNode.ChildNodes)
                {
                    string code = string.Empty;
                    string displayCode = string.Empty;
                    string content = string.Empty;

                    string cause = string.Empty;
                    string how = string.Empty;

                    var errorDetailList = new List<ErrorDetail>();

                    // code属性
                    XmlUtil.GetValue(eNode, "code", ref code);
                    // displayCode属性
                    XmlUtil.GetValue(eNode, "displayCode", ref displayCode);

                    // content属性
                    XmlUtil.GetValue(eNode, "content", ref content);

                    // GetElementsByTagName also finds detail elements nested deeper inside this
                    // error element, all in document order.
                    subNodeList = eNode.GetElementsByTagName("detail");
                    ErrorMaster errorMaster;
                    foreach (XmlElement deNode in subNodeList)
                    {
                        // cause属性
                        XmlUtil.GetValue(deNode, "cause", ref cause);

                        // how属性
                        XmlUtil.GetValue(deNode, "how", ref how);

                        // Elementにて取得したデータをマスタに格納する
                        var errorDetail = new ErrorDetail(cause, how);
                        errorDetailList.Add(errorDetail);
                    }

                    // The fallback entry is recognized by element name, not by attribute; its code
                    // attribute is ignored and the key becomes otherData.
                    if (eNode.Name == EXCEPTION_CODE)
                    {
                        errorMaster = new ErrorMaster(0, displayCode, content, errorDetailList);
                        code = EXCEPTION_CODE;
                    }
                    else
                    {
                        // Other entries need a numeric code: code="12" gives Code 12 under key
                        // "12", while a missing or non-numeric code makes int.Parse throw and ends
                        // Read.
                        errorMaster = new ErrorMaster(int.Parse(code), displayCode, content, errorDetailList);
                    }

                    //プロジェクタエラーのXMLマスタに要素を登録する
                    tempList.Add(code, errorMaster);
                }

                //照射器エラーのXMLマスタに要素を再登録する
                if (null != projectorList)
                {
                    projectorList.Clear();
                }
                // Reached only after every child parsed; a repeated code makes Add throw earlier,
                // which leaves the previous dictionary in place. The old dictionary is emptied
                // first, so anyone still holding it sees it empty.
                projectorList = tempList;
            }

            //受光器ノード情報の登録
            XmlNodeList receiverNodeList = root.GetElementsByTagName("receiver");
            // Receiver elements follow the same steps as the projector ones above, filling
            // receiverList instead.
            foreach (XmlElement receiverNode in receiverNodeList)
            {
                var tempList = new Dictionary<string, ErrorMaster>();

                foreach (XmlElement eNode in receiverNode.ChildNodes)
                {
                    string code = string.Empty;
                    string displayCode = string.Empty;
                    string content = string.Empty;

                    string cause = string.Empty;
                    string how = string.Empty;

                    var errorDetailList = new List<ErrorDetail>();

                    // code属性
                    XmlUtil.GetValue(eNode, "code", ref code);
                    // displayCode属性
                    XmlUtil.GetValue(eNode, "displayCode", ref displayCode);

                    // content属性
                    XmlUtil.GetValue(eNode, "content", ref content);

                    subNodeList = eNode.GetElementsByTagName("detail");
                    ErrorMaster errorMaster;
                    foreach (XmlElement deNode in subNodeList)
                    {
                        // cause属性
                        XmlUtil.GetValue(deNode, "cause", ref cause);

                        // how属性
                        XmlUtil.GetValue(deNode, "how", ref how);                        

                        // Elementにて取得したデータをマスタに格納する
                        var errorDetail = new ErrorDetail(cause, how);
                        errorDetailList.Add(errorDetail);
                    }

                    if (eNode.Name == EXCEPTION_CODE)
                    {
                        errorMaster = new ErrorMaster(0, displayCode, content, errorDetailList);
                        code = EXCEPTION_CODE;
                    }
                    else
                    {
                        errorMaster = new ErrorMaster(int.Parse(code), displayCode, content, errorDetailList);
                    }

                    //受光器エラーのXMLマスタに要素を登録する
                    tempList.Add(code, errorMaster);
                }

                //受光器エラーのXMLマスタに要素を再登録する
                if (null != receiverList)
                {
                    receiverList.Clear();
                }
                receiverList = tempList;
            }

            return true;
        }

        #region Read()から取得する情報

        /// <summary>
        /// 指定されたKeyに該当するデータを取得する処理
        /// </summary>
        /// <param name="key"></param>
        /// <param name="tojuko"></param>
        /// <returns>引数のKeyに該当するErrorMasterクラス</returns>
        public static ErrorMaster GetData(string key, string tojuko)
        {
            // "toko" selects the projector dictionary and "juko" the receiver one; any other
            // selector returns null, as does a selector whose dictionary was never read.
            if (tojuko == "toko")
            {
                if (null == projectorList)
                {
                    return null;
                }
                // An unknown key falls back to the otherData entry; if the file had none, the
                // indexer throws KeyNotFoundException. The entry found goes through
                // XmlUtil.DeepCopy before it is returned.
                return projectorList.ContainsKey(key) ?
                    XmlUtil.DeepCopy<ErrorMaster>(projectorList[key]) : XmlUtil.DeepCopy<ErrorMaster>(projectorList[EXCEPTION_CODE]);
            }

            if (tojuko == "juko")
            {
                if (null == receiverList)
                {
                    return null;
                }
                // Same lookup and otherData fallback as the projector side.
                return receiverList.ContainsKey(key) ?
                    XmlUtil.DeepCopy<ErrorMaster>(receiverList[key]) : XmlUtil.DeepCopy<ErrorMaster>(receiverList[EXCEPTION_CODE]);
            }

            return null;
        }

        #endregion

        #endregion
    }
}
