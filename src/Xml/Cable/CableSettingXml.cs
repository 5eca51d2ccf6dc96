/*
 * Loads cable definitions from an XML file under the Xml directory into two static lists, then
 * hands out copies of single entries by cable number. Read parses the cableGroups section into
 * CableGroups and every cableSetting element into CableSettings, each setting carrying its
 * projector and receiver wire lists and auxiliary output lists. Both lists are process-wide state
 * shared by every caller, and GetCableSettingOf works only after Read has filled CableSettings.
 * WireSetting is the value object Read builds for each projectorWire and receiverWire element.
 */
using System.Collections.Generic;
using System;
using System.Xml;
using Common.Util;
using Common.Xml.LightCurtain;

namespace Common.Xml.Cable
{
    /// <summary>
    /// ケーブル情報XMLファイル読み込み・書き込みクラス
    /// </summary>
    public class CableSettingXml
    {
        /// <summary>
        /// Passed with FILE_PATH to PathUtil.GetFilePath to form the path that Read loads.
        /// </summary>
        private const string BASE_DIR = @"Xml";

        private const string FILE_PATH = "cableSetting.xml";

        /// <summary>
        /// Set only by Read and null until the first Read reaches the settings section; each such
        /// Read swaps in a new list, so GetCableSettingOf depends on an earlier Read.
        /// </summary>
        public static List<CableSetting> CableSettings { get; private set; }

        /// <summary>
        /// Rebuilt from the cableGroups section on every Read; unlike CableSettings, its setter is
        /// public, so other code can also replace it.
        /// </summary>
        public static List<CableGroup> CableGroups { get; set; }

        /// <summary>
        /// 現在参照している光線軸数設定のXMLファイルの内容を読み込む
        /// 引数 : なし
        /// 戻り値 : 読み込み成功したかどうか
        /// </summary>
        public static bool Read()
        {
            // Read has two ways to fail: it returns false when the root is missing or
            // XmlUtil.GetValue cannot supply a required child value, but it throws when Load
            // cannot open or parse the file or when int.Parse meets non-numeric text.
            string path = PathUtil.GetFilePath(BASE_DIR, FILE_PATH);

            XmlDocument doc = new XmlDocument();
            // With no resolver, Load does not fetch any external DTD or entity that the file
            // refers to.
            doc.XmlResolver = null;
            doc.Load(path);
            XmlElement root = doc.DocumentElement;
            if (root == null)
            {
                return false;
            }

            // The new list is assigned before parsing, so a false return inside the group loop
            // leaves CableGroups with only the groups read so far, while CableSettings keeps its
            // earlier contents.
            CableGroups = new List<CableGroup>();

            // Only the first cableGroups element in document order among all descendants of the
            // root is read, so the file must contain one.
            XmlElement cableGroupsElem = root.GetElementsByTagName("cableGroups")[0] as XmlElement;
            XmlNodeList cableGroupNodes = cableGroupsElem.GetElementsByTagName("cableGroup");
            foreach (XmlElement cableGroupElem in cableGroupNodes)
            {
                // str is the shared buffer for every GetValue call in this group, so each value is
                // moved into its own local before the next call replaces it.
                string str = string.Empty;

                if (!XmlUtil.GetValue(cableGroupElem, "name", ref str))
                {
                    return false;
                }
                string name = str;

                if (!XmlUtil.GetValue(cableGroupElem, "cableIdList", ref str))
                {
                    return false;
                }
                // The id list is comma separated, so "1,3,5" yields 1, 3 and 5. int.Parse accepts
                // spaces around each number, but empty text or a trailing comma leaves an empty
                // piece, and that throws instead of making Read return false.
                string[] ids = str.Split(',');
                List<int> cableIdList = new List<int>();
                foreach (string id in ids)
                {
                    cableIdList.Add(int.Parse(id));
                }

                CableGroups.Add(new CableGroup(name, cableIdList));
            }

            // Settings are read only after every group has succeeded; from here on, a false return
            // leaves CableSettings holding just the settings completed before the failure.
            CableSettings = new List<CableSetting>();

            // Every cableSetting element anywhere below the root is read in document order, and
            // each one becomes a single entry of CableSettings.
            XmlNodeList cableSettingNodes = root.GetElementsByTagName("cableSetting");
            foreach (XmlElement cableSettingElem in cableSettingNodes)
            {
                string str = string.Empty;

                // ケーブル番号代入
                if (!XmlUtil.GetValue(cableSettingElem, "no", ref str))
                {
                    return false;
                }
                int no = int.Parse(str);

                // ケーブル名代入
                if (!XmlUtil.GetValue(cableSettingElem, "name", ref str))
                {
                    return false;
                }
                string name = str;

                if (!XmlUtil.GetValue(cableSettingElem, "projectorAxis", ref str))
                {
                    return false;
                }
                int projectorAxis = int.Parse(str);

                if (!XmlUtil.GetValue(cableSettingElem, "receiverAxis", ref str))
                {
                    return false;
                }
                int receiverAxis = int.Parse(str);

                if (!XmlUtil.GetValue(cableSettingElem, "projectorLamp", ref str))
                {
                    return false;
                }
                int projectorLamp = int.Parse(str);

                if (!XmlUtil.GetValue(cableSettingElem, "receiverLamp", ref str))
                {
                    return false;
                }
                int receiverLamp = int.Parse(str);

                // センサ出力極性の代入
                if (!XmlUtil.GetValue(cableSettingElem, "polarity", ref str))
                {
                    return false;
                }
                // Casting an int to the enum does not check it against the defined members, so any
                // integer in the file is accepted as a polarity.
                CableSetting.OutputPolaritySet polarity = (CableSetting.OutputPolaritySet)int.Parse(str);

                // センサ出力方式の代入
                if (!XmlUtil.GetValue(cableSettingElem, "synchro", ref str))
                {
                    return false;
                }
                int synchro = int.Parse(str);

                // ミューティング動作の有効性代入
                if (!XmlUtil.GetValue(cableSettingElem, "mutingEnabled", ref str))
                {
                    return false;
                }
                // These flags are true only when the obtained text is exactly "1"; text such as
                // "true" or "01" reads as false.
                bool mutingEnabled = str == "1";

                // インターロック発光停止機能の有無代入
                if (!XmlUtil.GetValue(cableSettingElem, "interLockEnabled", ref str))
                {
                    return false;
                }
                bool interLockEnabled = str == "1";

                // EDM入力の有無代入
                if (!XmlUtil.GetValue(cableSettingElem, "edmEnabled", ref str))
                {
                    return false;
                }
                bool edmEnabled = str == "1";

                // ケーブル詳細説明代入
                if (!XmlUtil.GetValue(cableSettingElem, "description", ref str))
                {
                    return false;
                }
                string description = str;

                List<WireSetting> projectorWires = new List<WireSetting>();
                // Wire elements are searched among all descendants of this cableSetting and kept
                // in document order; if there are none, the result is an empty list rather than a
                // failure.
                XmlNodeList wireNodes = cableSettingElem.GetElementsByTagName("projectorWire");
                foreach (XmlElement wireElem in wireNodes)
                {
                    // ワイヤー番号代入
                    if (!XmlUtil.GetValue(wireElem, "pinNo", ref str))
                    {
                        return false;
                    }
                    string pinNo = str;

                    // ワイヤー名の代入
                    if (!XmlUtil.GetValue(wireElem, "colorName", ref str))
                    {
                        return false;
                    }
                    string colorName = str;

                    // ワイヤー色代入
                    if (!XmlUtil.GetValue(wireElem, "color1", ref str))
                    {
                        return false;
                    }
                    string color1 = str;
                    if (!XmlUtil.GetValue(wireElem, "color2", ref str))
                    {
                        return false;
                    }
                    string color2 = str;

                    // ワイヤー機能番号代入
                    if (!XmlUtil.GetValue(wireElem, "functionCode", ref str))
                    {
                        return false;
                    }
                    // The value is parsed as an int and narrowed to a byte, so in an unchecked
                    // context 300 becomes 44 and -1 becomes 255.
                    byte functionCode = (byte)int.Parse(str);

                    // ワイヤー機能名代入
                    if (!XmlUtil.GetValue(wireElem, "functionName", ref str))
                    {
                        return false;
                    }
                    string functionName = str;

                    if (!XmlUtil.GetValue(wireElem, "functionVisible", ref str))
                    {
                        return false;
                    }

                    // Unlike the cable-level flags, functionVisible goes through int.Parse, so
                    // "01" counts as visible while non-numeric text throws.
                    projectorWires.Add(new WireSetting(pinNo, colorName, color1, color2, functionCode, functionName, int.Parse(str) == 1));
                }

                List<WireSetting> receiverWires = new List<WireSetting>();
                // Receiver wires follow the same field set and failure rules as the projector
                // wires and are read from receiverWire elements.
                wireNodes = cableSettingElem.GetElementsByTagName("receiverWire");
                foreach (XmlElement wireElem in wireNodes)
                {
                    // ワイヤー番号代入
                    if (!XmlUtil.GetValue(wireElem, "pinNo", ref str))
                    {
                        return false;
                    }
                    string pinNo = str;

                    // ワイヤー名の代入
                    if (!XmlUtil.GetValue(wireElem, "colorName", ref str))
                    {
                        return false;
                    }
                    string colorName = str;

                    // ワイヤー色代入
                    if (!XmlUtil.GetValue(wireElem, "color1", ref str))
                    {
                        return false;
                    }
                    string color1 = str;
                    if (!XmlUtil.GetValue(wireElem, "color2", ref str))
                    {
                        return false;
                    }
                    string color2 = str;

                    // ワイヤー機能番号代入
                    if (!XmlUtil.GetValue(wireElem, "functionCode", ref str))
                    {
                        return false;
                    }
                    byte functionCode = (byte)int.Parse(str);

                    // ワイヤー機能名代入
                    if (!XmlUtil.GetValue(wireElem, "functionName", ref str))
                    {
                        return false;
                    }
                    string functionName = str;

                    if (!XmlUtil.GetValue(wireElem, "functionVisible", ref str))
                    {
                        return false;
                    }

                    receiverWires.Add(new WireSetting(pinNo, colorName, color1, color2, functionCode, functionName, int.Parse(str) == 1));
                }

                List<AuxOutput> projectorAuxOutputs = new List<AuxOutput>();
                // Each projectorAssist element becomes an AuxOutput with its number and name;
                // CableInfo later picks names from these lists by matching its aux ids against the
                // numbers.
                wireNodes = cableSettingElem.GetElementsByTagName("projectorAssist");
                foreach (XmlElement aoElem in wireNodes)
                {
                    // ワイヤー番号代入
                    if (!XmlUtil.GetValue(aoElem, "no", ref str))
                    {
                        return false;
                    }
                    int auxNo = int.Parse(str);

                    // ワイヤー名の代入
                    if (!XmlUtil.GetValue(aoElem, "name", ref str))
                    {
                        return false;
                    }
                    string auxName = str;

                    projectorAuxOutputs.Add(new AuxOutput(auxNo, auxName));
                }


                List<AuxOutput> receiverAuxOutputs = new List<AuxOutput>();
                // Receiver auxiliary outputs are read the same way, from receiverAssist elements.
                wireNodes = cableSettingElem.GetElementsByTagName("receiverAssist");
                foreach (XmlElement aoElem in wireNodes)
                {
                    // ワイヤー番号代入
                    if (!XmlUtil.GetValue(aoElem, "no", ref str))
                    {
                        return false;
                    }
                    int auxNo = int.Parse(str);

                    // ワイヤー名の代入
                    if (!XmlUtil.GetValue(aoElem, "name", ref str))
                    {
                        return false;
                    }
                    string auxName = str;

                    receiverAuxOutputs.Add(new AuxOutput(auxNo, auxName));
                }

                // ケーブル設定リストに設定値を代入
                CableSettings.Add(new CableSetting(no, name, projectorAxis, receiverAxis,
                                    projectorLamp, receiverLamp, polarity, synchro,
                                    mutingEnabled, interLockEnabled, edmEnabled, description,
                                    projectorAuxOutputs, receiverAuxOutputs, projectorWires, receiverWires));
            }

            // True only when every group and every setting has parsed; a document with no
            // cableSetting elements still returns true, with an empty CableSettings.
            return true;
        }

        /// <summary>
        /// ケーブル番号に対応した設定を取得する
        /// 引数 : ケーブル番号
        /// 戻り値 : 設定の値
        /// </summary>
        /// <param name="cableNo">ケーブル番号</param>
        /// <returns>ケーブル番号に対応した設定を取得する</returns>
        public static CableSetting GetCableSettingOf(int cableNo)
        {
            // A linear search returns the first setting with a matching No, so among duplicate
            // numbers the earlier element in the file wins; CableSettings must already have been
            // set by Read.
            foreach (CableSetting c in CableSettings)
            {
                if (c.No == cableNo)
                {
                    // The stored entry itself is never returned; the caller gets the result of
                    // XmlUtil.DeepCopy, made anew on each call.
                    return XmlUtil.DeepCopy(c);
                }
            }
            // null when no loaded setting has that number.
            return null;
        }
    }

    /// <summary>
    /// 配線の状態を示すクラス
    /// </summary>
    [Serializable]
    public class WireSetting
    {
        /// <summary>
        /// All values are fixed here; the private setters leave no way to change a WireSetting from
        /// outside the class after Read builds it.
        /// </summary>
        public WireSetting(string pinNo, string colorName, string color1, string color2, byte functionCode, string functionName, bool functionVisible)
        {
            PinNo = pinNo;
            ColorName = colorName;
            Color1 = color1;
            Color2 = color2;
            FunctionCode = functionCode;
            FunctionName = functionName;
            FunctionVisible = functionVisible;
        }

        public string PinNo { get; private set; }

        public string ColorName { get; private set; }   


        public string Color1 { get; private set; }

        public string Color2 { get; private set; }

        /// <summary>
        /// Holds the byte that Read narrowed from the functionCode text.
        /// </summary>
        public byte FunctionCode { get; private set; }

        public string FunctionName { get; private set; }

        /// <summary>
        /// true when the functionVisible text parsed to exactly 1.
        /// </summary>
        public bool FunctionVisible { get; private set; }
    }
}
