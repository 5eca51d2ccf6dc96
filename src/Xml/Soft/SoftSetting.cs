/*
 * Keeps per-user software settings as key and content pairs in softSetting.xml under the current
 * user's application data folder. Read creates the folder and, when the file is absent, a default
 * file, then loads the data elements into a static dictionary that is swapped in after a full
 * parse; failures are logged and reported as false. GetData, SetData and RemoveData change the
 * dictionary in memory only, and Write saves the whole dictionary, first stamping the entry
 * assembly's file version into it. CreateNewSoftSettingXml reuses the shared dictionary to write
 * defaults and empties it afterwards, so it must be followed by Read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Xml;

using Common.Util;
using Framework.Util.Log;

namespace Common.Xml.Soft
{
    /// <summary>
    /// ソフトウェア設定情報クラス
    /// </summary>
    [Serializable]
    public class SoftSetting
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="index"></param>
        /// <param name="content"></param>
        public SoftSetting(int index, string content)
        {
            this.Index = index;
            this.Content = content;
        }

        /// <summary>
        /// インデックス
        /// </summary>
        private int Index { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }
    }

    public class SoftSettingXml
    {
        #region プライベートな定数

        /// <summary> XMLファイルの格納ディレクトリ </summary> 
        private const string BASE_DIR = "Lorvolin-ID SOLSAVIA Safety\\Configurator Light Curtain";
        /// <summary> XMLファイル名 </summary> 
        private const string FILE_PATH = "softSetting.xml";
        #endregion

        #region プライベートなメンバー
        /// <summary> ソフトウェア設定情報Xmlマスタ </summary>
        private static Dictionary<string, SoftSetting> list = new Dictionary<string, SoftSetting>();
        #endregion

        #region パブリックな定数
        /// <summary> ソフトウェアのバージョン(FileVersion)を保存します。 </summary>
        public static readonly string SOFTWARE_VERSION = "SoftwareVer";
        /// <summary> スピードボタンに設定しているファイルパスを保存します。 </summary>
        public static readonly string SOFT_SETTING_SPEED_BUTTON = "SpeedButton";
        /// <summary> DSNファイルのオープンダイアログに設定しているファイルパスを保存します。 </summary>
        public static readonly string SOFT_SETTING_OPEN_FILE_PATH = "OpenFilePath";
        /// <summary> ソフトウェアで使用している言語を保存します。 </summary>
        public static readonly string SOFT_SETTING_LANGUAGE = "Language";
        /// <summary> ウインドウの状態を保存します。 </summary>
        public static readonly string SOFT_SETTING_WINDOW_STATE = "WindowState";
        /// <summary> ウィンドウの左上のX座標を保存します。 </summary>
        public static readonly string SOFT_SETTING_WINDOW_LEFT = "WindowLeft";
        /// <summary> ウィンドウの左上のY座標を保存します。 </summary>
        public static readonly string SOFT_SETTING_WINDOW_TOP = "WindowTop";
        /// <summary> ウィンドウの幅を保存します。 </summary>
        public static readonly string SOFT_SETTING_WINDOW_WIDTH = "WindowWidth";
        /// <summary> ウィンドウの高さを保存します。 </summary>
        public static readonly string SOFT_SETTING_WINDOW_HEIGHT = "WindowHeight";

        /// <summary> 直近でアプリケーションに読み込んだファイルリストを格納します</summary>
        public static readonly string SOFT_SETTING_USED_FILE = "UsedFile";

        #endregion

        #region プライベートな定数

        /// <summary>
        /// Joined by CreateNewSoftSettingXml into "1,2,3,4,8,9" as the initial SpeedButton value.
        /// </summary>
        private static readonly ReadOnlyCollection<string> speedButtonDefaultList = new List<string>() { "1", "2", "3", "4", "8", "9" }.AsReadOnly();
        #endregion

        #region パブリックメソッド

        /// <summary>
        /// softSetting.xml から読み込む処理
        /// </summary>
        /// <returns></returns>
        public static bool Read()
        {
            // The full path is the user's application data folder, then BASE_DIR, then
            // softSetting.xml, so each user has a separate file.
            string filePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            filePath = Path.Combine(filePath, BASE_DIR);

            // ディレクトリは１つでも存在していればフォルダ作成は抜ける
            Directory.CreateDirectory(filePath);

            filePath = Path.Combine(filePath, FILE_PATH);

            // インストール同梱ファイルなのでユーザーが消したりしない限り書き換わるべきではない。
            if (!File.Exists(filePath))
            {
                // Only a missing file gets defaults; an existing file, even an empty or broken
                // one, is loaded as it is, and a broken one makes Read return false.
                CreateNewSoftSettingXml(filePath);
            }

            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            try
            {
                // Any exception from here on, including a malformed file or a repeated key, is
                // logged and turns into false with the dictionary unchanged.
                document.Load(filePath);

                XmlElement root = document.DocumentElement;
                if (root == null)
                {
                    return false;
                }

                XmlNodeList nodeList;

                var tempList = new Dictionary<string, SoftSetting>();

                nodeList = root.GetElementsByTagName("data");
                foreach (XmlElement dataNode in nodeList)
                {
                    string key = string.Empty;
                    string content = string.Empty;

                    // key 属性
                    key = dataNode.SelectSingleNode("@key")?.Value;

                    // Elements without a non-empty key attribute are skipped.
                    if (String.IsNullOrEmpty(key))
                    {
                        continue;
                    }

                    content = dataNode.InnerText;
                    
                        // The index passed is the count so far, starting at 0 for the first kept
                        // element.
                        var setting = new SoftSetting(tempList.Count, content);
                        tempList.Add(key, setting);
                    
                }
                //ソフトウェア設定所情報XMLマスタをクリア
                if (null != list)
                {
                    // The old dictionary is emptied before the reference is replaced, so code
                    // still holding it sees it empty.
                    list.Clear();
                }
                //ソフトウェア設定情報XMLマスタを作成
                list = tempList;

                return true;
            }
            catch (Exception e)
            {
                LogManager.Error(e, "Failed to load {0}", typeof(SoftSetting).Name);
                return false;
            }
        }

        /// <summary>
        /// 新規ソフトウェア設定ファイルを作成します。
        /// </summary>
        /// <param name="filePath"></param>
        public static void CreateNewSoftSettingXml(string filePath)
        {
            // Replaces the shared dictionary, so settings loaded earlier are dropped; after this
            // method the dictionary stays empty until Read loads the new file.
            list = new Dictionary<string, SoftSetting>();

            // スピードボタン初期化
            string orgSpeedButtonString = string.Empty;
            string spaceStr = string.Empty;
            foreach (string slotCount in speedButtonDefaultList)
            {
                // The first pass uses an empty separator, so the text grows "1", "1,2" and so on
                // to "1,2,3,4,8,9".
                orgSpeedButtonString += spaceStr + slotCount;
                spaceStr = ",";
            }
            SetData(SOFT_SETTING_SPEED_BUTTON, orgSpeedButtonString);

            SetData(SOFT_SETTING_LANGUAGE, ConstUtil.TLanguage.AUTO);

            // File.Create makes the file or truncates it to zero length; Write then overwrites it
            // with the full document.
            using (FileStream stream = File.Create(filePath))
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }

            // Write also adds the SoftwareVer entry, so the new file holds three keys.
            Write();

            list.Clear();
        }

        /// <summary>
        /// softSetting.xml の削除
        /// </summary>
        /// <returns></returns>
        public static bool Delete()
        {
            string filePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            filePath = Path.Combine(filePath, BASE_DIR);

            filePath = Path.Combine(filePath, FILE_PATH);

            try
            {
                // File.Delete does not throw when only the file is absent, so true can also mean
                // there was nothing to delete; a missing folder or a locked file ends in the
                // catch.
                File.Delete(filePath);
                return true;
            }
            catch (Exception e)
            {
                LogManager.Error(e, "Failed to delete {0}", typeof(SoftSetting).Name);
                return false;
            }
        }

        /// <summary>
        /// XMLファイルに書き込む処理
        /// </summary>
        /// <returns></returns>
        public static bool Write()
        {
            // アプリケーションのバージョンを取得
            var fileVersionInfo = FileVersionInfo.GetVersionInfo(
                Assembly.GetEntryAssembly().Location);
            //アプリケーションのバージョンをlistに登録
            SetData(SOFTWARE_VERSION,fileVersionInfo.FileVersion);

            // The path is the same as in Read, but Write does not create the folder, so Save
            // throws if Read has not made it yet. The version set just above is saved along with
            // the other entries.
            string filePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            filePath = Path.Combine(filePath, BASE_DIR);

            filePath = Path.Combine(filePath, FILE_PATH);

            Encoding encoding = Encoding.GetEncoding("UTF-8");
            XmlDeclaration decl;
            XmlDocument document = new XmlDocument();

            //ルート要素にXml宣言をする。
            decl = document.CreateXmlDeclaration("1.0", encoding.BodyName, null);

            //生成したXMLにXmlDeclarationを追加する。
            document.AppendChild(decl);

            //生成したXMLにRootNodeを追加する。
            XmlElement root = document.CreateElement("settingData");
            document.AppendChild(root);

            //<data>を生成し、list分回す

            foreach (KeyValuePair<string, SoftSetting> pair in list)
            {
                // Each entry becomes a data element with a key attribute and the content as text
                // under settingData, the same shape Read parses back.
                XmlElement element = document.CreateElement("data");

                //keyプロパティを登録する
                element.SetAttribute("key", pair.Key);

                //Contentを要素として登録する
                element.InnerText = pair.Value.Content;

                //RootNode傘下に<data>/<data>追加
                root.AppendChild(element);
            }
            
            // Save overwrites the whole file, so keys absent from the dictionary disappear from
            // it; nothing here catches, so errors reach the caller.
            document.Save(filePath);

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
        /// <returns>引数のKeyに該当するSoftwareSettingクラスのContent</returns>
        public static string GetData(string key, string defaultValue)
        {
            string content = string.Empty;

            // The dictionary starts non-null here, so lookups before Read work against an empty
            // set. A missing key stores the default in memory, and it is written out on the next
            // Write.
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

        #region Set

        /// <summary>
        /// 指定されたKeyに該当するContentを格納する処理
        /// </summary>
        /// <param name="key">keyに該当するkeyがない場合は、指定されたKeyを格納する</param>
        /// <param name="content">contentにNullをセットするのはNG。</param>
        /// <returns>既存のKeyを更新した場合はtrue、新規に追加した場合はfalse</returns>
        public static bool SetData(string key, string content)
        {
            bool result;
            if (list.ContainsKey(key))
            {
                list[key].Content = content;
                result = true;
            }
            else
            {
                // New keys get the current count plus 1 as index, so after three loaded entries
                // with indexes 0 to 2 the next gets 4.
                list.Add(key, new SoftSetting(list.Count + 1, content));
                result = false;
            }

            return result;
        }

        /// <summary>
        /// 指定されたKeyを削除する
        /// </summary>
        /// <param name="key"></param>
        public static void RemoveData(string key)
        {
            // An absent key is ignored; a removal reaches the file only at the next Write.
            if (list.ContainsKey(key))
            {
                list.Remove(key);
            }
        }

        #endregion

        #endregion

        #endregion
    }
}
