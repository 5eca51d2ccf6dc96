/*
 * Loads key and text pairs from softConfig.xml in the Xml folder under the application base
 * directory into one static dictionary, and answers string, int and bool lookups from it, plus two
 * numbered list settings. Read must succeed before any getter, because the dictionary starts as
 * null. Read builds a fresh dictionary from the data elements and swaps it in only after every
 * element is taken, so an exception while loading leaves the earlier contents in place. Getters
 * that miss a key store the caller's default in memory, and GetSpSpec and GetVersionLimit walk
 * keys numbered from 1 and split each value at commas.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

using Common.Xml.Soft;
using Common.SoftSettingXml;

namespace Common.ReadOnlyXml.Config
{
    public class SoftConfigXml
    {
        public static readonly string SOFT_CONFIG_POLLING_TIME = "PollingTime";
        /// <summary>
        /// The {0} slot takes a counter starting at 1 in GetSpSpec, giving the keys SpSpec1,
        /// SpSpec2 and so on.
        /// </summary>
        public static readonly string SOFT_CONFIG_SP_SPEC = "SpSpec{0}";
        /// <summary>
        /// Formatted the same way by GetVersionLimit, giving VerLimit1, VerLimit2 and so on.
        /// </summary>
        public static readonly string SOFT_CONFIG_VER_LIMIT = "VerLimit{0}";
        public static readonly string SOFT_CONFIG_OUTPUT_LOG_COM = "OutputLogCom";
        public static readonly string SOFT_CONFIG_OUTPUT_LOG_PROC = "OutputLogProc";
        public static readonly string SOFT_CONFIG_MODE = "Mode";
        public static readonly string SOFT_CONFIG_CHECK_VERSION = "CheckVersion";
        public static readonly string SOFT_CONFIG_CHECK_VERSION_FLAG = "CheckVersionFlag";

        #region プライベートな定数
        /// <summary> XMLファイルの格納ディレクトリ </summary> 
        private const string BASE_DIR = "Xml";
        /// <summary> XMLファイル名 </summary> 
        private const string FILE_PATH = "softConfig.xml";
        #endregion

        #region プライベートなメンバー
        /// <summary> Configリスト </summary>
        private static Dictionary<string, SoftConfig> list = null;
        #endregion

        #region パブリックメソッド

        /// <summary>
        /// softConfig.xml から読み込む処理
        /// </summary>
        /// <returns></returns>
        public static bool Read()
        {
            // The path ends as the base directory joined with Xml and softConfig.xml, so the file
            // is looked up beside the application, not in a per-user folder.
            string filePath = AppDomain.CurrentDomain.BaseDirectory;

            filePath = Path.Combine(filePath, BASE_DIR);
            filePath = Path.Combine(filePath, FILE_PATH);

            XmlDocument document = new XmlDocument();
            // With no resolver, external resources such as a DTD referenced by the file are not
            // fetched while loading.
            document.XmlResolver = null;
            // A missing or malformed file makes Load throw, and the exception leaves Read before
            // the static dictionary is touched.
            document.Load(filePath);

            XmlElement root = document.DocumentElement;
            if (root == null)
            {
                return false;
            }

            XmlNodeList nodeList;

            var tempList = new Dictionary<string, SoftConfig>();

            // GetElementsByTagName matches data elements at any depth below the root, in document
            // order.
            nodeList = root.GetElementsByTagName("data");
            foreach (XmlElement dataNode in nodeList)
            {
                string key = string.Empty;
                string content = string.Empty;

                // key 属性
                key = dataNode.SelectSingleNode("@key")?.Value;

                // Elements without a key attribute, or with an empty one, are skipped rather than
                // stored.
                if (String.IsNullOrEmpty(key))
                {
                    continue;
                }

                content = dataNode.InnerText;
                
                    // The index passed is the count so far, so the first kept element gets 0, the
                    // second 1, and so on.
                    var setting = new SoftConfig(tempList.Count, content);
                    // A key repeated in the file makes Add throw, which aborts Read and keeps the
                    // previous dictionary.
                    tempList.Add(key, setting);
                
            }

            // The old dictionary is emptied before the reference is replaced, so any code still
            // holding the old instance sees it empty.
            if (null != list)
            {
                list.Clear();
            }

            list = tempList;

            return true;
        }

        #region Read()から取得する情報

        /// <summary>
        /// 指定されたKeyに該当するContentを取得する処理
        /// </summary>
        /// <param name="key"></param>
        /// <returns>引数のKeyに該当するContent</returns>
        public static string GetData(string key)
        {
            return GetData(key, string.Empty);
        }

        /// <summary>
        /// 指定されたKeyに該当するContentを取得する処理
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns>引数のKeyに該当するSoftConfigクラスのContent</returns>
        public static string GetData(string key, string defaultValue)
        {
            string content = string.Empty;

            // Throws if Read has not yet assigned the dictionary. On a miss the default is both
            // returned and stored, so it becomes the value for later calls: GetData("Mode", "0")
            // on an absent key returns "0", and a later GetData("Mode", "1") also returns "0".
            if (list.ContainsKey(key))
            {
                content = list[key].Content;
            }
            else
            {
                content = defaultValue;
                SetData(key, defaultValue);
            }

            return content;
        }

        /// <summary>
        /// 指定されたKeyをintに変換して返す
        /// 指定されたDefaultValueと同じ処理となっているので使用しないでください
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static int GetDataValue(string key, int defaultValue)
        {
            int value;
            // The default travels as text, so a missing key stores "5" for a default of 5; a
            // present but non-numeric value such as "abc" fails TryParse and yields the default
            // without changing the stored text.
            string valueString = GetData(key, defaultValue.ToString());
            if (!int.TryParse(valueString, out value))
            {
                value = defaultValue;
            }

            return value;
        }

        /// <summary>
        /// 指定されたKeyをboolに変換して返す
        /// 指定されたDefaultValueと同じ処理となっているので使用しないでください
        /// </summary>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static bool GetDataBool(string key, bool defaultValue)
        {
            bool value;
            // bool.ToString gives "True" or "False", which TryParse reads back; TryParse ignores
            // case, so "true" in the file is accepted, while "1" or "yes" fall back to the
            // default.
            string valueString = GetData(key, defaultValue.ToString());
            if (!bool.TryParse(valueString, out value))
            {
                value = defaultValue;
            }

            return value;
        }

        #region Set

        /// <summary>
        /// 指定されたKeyに該当するContentを格納する処理
        /// </summary>
        /// <param name="key">keyに該当するkeyがない場合は、指定されたKeyを格納する</param>
        /// <param name="content">contentにNullをセットするのはNG。</param>
        /// <returns>既存のKeyを更新した場合はtrue、新規に追加した場合はfalse</returns>
        private static bool SetData(string key, string content)
        {
            bool result;
            if (list.ContainsKey(key))
            {
                list[key].Content = content;
                result = true;
            }
            else
            {
                // New keys get the current count plus 1 as index: after Read kept three entries
                // with indexes 0 to 2, the next added key gets 4. The change stays in this
                // in-memory dictionary.
                list.Add(key, new SoftConfig(list.Count + 1, content));
                result = false;
            }
            return result;
        }

        #endregion

        /// <summary>
        /// SpSpecの指定の獲得
        /// </summary>
        /// <returns></returns>
        public static List<SpSpec> GetSpSpec()
        {
            List<SpSpec> resultList = new List<SpSpec>();

            int i = 1;
            // The loop stops at the first missing number, so with SpSpec1 and SpSpec3 but no
            // SpSpec2 only SpSpec1 is returned.
            while (true)
            {
                string formatedKey = string.Format(SOFT_CONFIG_SP_SPEC, i);
                
                if (!list.ContainsKey(formatedKey))
                {
                    break;
                }

                string target = list[formatedKey].Content;

                // Split always returns at least one element, so the first field is always set. For
                // "A,B,,X,Y" Special is "A", Text is "B" and Code holds X and Y, because empty
                // fields from the third on are dropped; "A" alone gives an empty Text and no
                // codes.
                string[] splitedStr = target.Split(',');

                string special = string.Empty;
                if (1 <= splitedStr.Length)
                {
                    special = splitedStr[0];
                }

                string text = string.Empty;
                if (2 <= splitedStr.Length)
                {
                    text = splitedStr[1];
                }

                List<String> code = new List<string>();
                for (int j = 2; j < splitedStr.Length; j++)
                {
                    if (string.IsNullOrEmpty(splitedStr[j]))
                    {
                        continue;
                    }
                    code.Add(splitedStr[j]);
                }

                resultList.Add(new SpSpec(special, text, code));

                i++;
            }

            return resultList;
        }

        #region バージョン限界値
        /// <summary>
        /// バージョン限界値の獲得
        /// </summary>
        /// <returns></returns>
        public static List<SoftSettingXml.VersionLimit> GetVersionLimit()
        {
            List<SoftSettingXml.VersionLimit> resultList = new List<SoftSettingXml.VersionLimit>();

            int i = 1;
            while (true)
            {
                string formatedKey = string.Format(SOFT_CONFIG_VER_LIMIT, i);
                // Same numbering rule as GetSpSpec: counting stops at the first absent VerLimitN
                // key.
                if (!list.ContainsKey(formatedKey))
                {
                    break;
                }

                string target = list[formatedKey].Content;

                string[] splitedStr = target.Split(',');

                var targetTypes = new SoftSettingXml.VersionLimit.VersionLimitTargetTypes();
                if (1 <= splitedStr.Length)
                {
                    // The first field must name a member of VersionLimitTargetTypes, matched
                    // case-sensitively; otherwise the exception names the offending key.
                    if (!Enum.TryParse(splitedStr[0], out targetTypes))
                    {
                        throw new Exception("softConfig.xmlの文法エラーです。該当Key:" + formatedKey);
                    }
                }
                else
                {
                    throw new Exception("softConfig.xmlの文法エラーです。該当Key:" + formatedKey);
                }

                string targetValue = string.Empty;
                if (2 <= splitedStr.Length)
                {
                    targetValue = splitedStr[1];
                }
                else
                {
                    // A value with only one field, such as "X" with no comma, is rejected here, so
                    // each entry needs at least a type and a target value.
                    throw new Exception("softConfig.xmlの文法エラーです。該当Key:" + formatedKey);
                }

                List<String> codeValues = new List<string>();
                // As in GetSpSpec, fields from the third on become the code list, with empty ones
                // skipped.
                for (int j = 2; j < splitedStr.Length; j++)
                {
                    if (string.IsNullOrEmpty(splitedStr[j]))
                    {
                        continue;
                    }
                    codeValues.Add(splitedStr[j]);
                }

                resultList.Add(new SoftSettingXml.VersionLimit(targetTypes, targetValue, codeValues));

                i++;
            }

            return resultList;
        }
        #endregion

        #endregion

        #endregion
    }
}
