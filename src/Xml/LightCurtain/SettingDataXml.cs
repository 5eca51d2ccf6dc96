/*
 * Keeps light-curtain setting data in static per-type slots and moves it between those slots and
 * an XML settings file. Each category (connection state, header, config, cable, muting, blanking,
 * interlock, external monitor, lamp) lives in its own array indexed by (int)SettingDataType. Read
 * into one type, CopyAllData between types and the Get/Set accessors therefore all work on the
 * same shared state. Read fills a chosen slot from a file, while Write serializes slot 0 and
 * appends a hash that CheckDataPassword later recomputes. The Initialize* and DeleteChData methods
 * rebuild or trim the muting, blanking and lamp lists by config channel index, and
 * OriginalModified tracks unsaved edits to the Original slot.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;

using Common.Util;
using static Common.Util.ConstUtil;
using static Common.Util.ConstUtil.TSettingDataXML;
using static Common.Util.ConstUtil.TStruct;

namespace Common.Xml.LightCurtain
{
    /// <summary>
    /// 設定データファイルクラス
    /// </summary>
    public class SettingDataXml
    {
        /// <summary>
        /// データXML格納数
        /// </summary>
        private const int XML_NUM = 4;

        /// <summary>
        /// CH数
        /// </summary>
        private const int MAX_CH = TLightCurtain.MAX_CH;

        /// <summary>
        /// 接続状態
        /// </summary>
        private static ConStatus[] conStatus;

        /// <summary>
        /// ヘッダー情報
        /// </summary>
        private static HeaderInfo[] header;

        /// <summary>
        /// コンフィグ情報
        /// </summary>
        private static ConfigInfo[] configInfo;

        /// <summary>
        /// ケーブル情報
        /// </summary>
        private static CableInfo[] cableInfo;

        /// <summary>
        /// ミューティング情報
        /// </summary>
        private static MutingInfo[] mutingInfo;

        /// <summary>
        /// ブランキング情報
        /// </summary>
        private static BlankingInfo[] blankingInfo;

        /// <summary>
        /// インターロック情報
        /// </summary>
        private static InterlockInfo[] interLockInfo;

        /// <summary>
        /// 外部監視情報
        /// </summary>
        private static MonitorInfo[] outsideMonitorInfo;

        /// <summary>
        /// ランプ情報
        /// </summary>
        private static LampInfo[] lampInfo;

        static SettingDataXml()
        {
            // All arrays get the same XML_NUM length, so one (int)SettingDataType value addresses
            // the matching data set in every category. A type whose integer value is XML_NUM or
            // more throws IndexOutOfRangeException on any access.
            conStatus = new ConStatus[XML_NUM];

            header = new HeaderInfo[XML_NUM];
            configInfo = new ConfigInfo[XML_NUM];
            cableInfo = new CableInfo[XML_NUM];
            mutingInfo = new MutingInfo[XML_NUM];
            blankingInfo = new BlankingInfo[XML_NUM];
            interLockInfo = new InterlockInfo[XML_NUM];
            outsideMonitorInfo = new MonitorInfo[XML_NUM];
            lampInfo = new LampInfo[XML_NUM];

            // Only Original, Temp and Shogo are reset here. Any other index keeps the array's
            // default element until Read, CopyAllData, a Set call or ClearAllData fills it.
            // Clearing Original also leaves OriginalModified false at startup.
            ClearAllData(SettingDataType.Original);
            ClearAllData(SettingDataType.Temp);
            ClearAllData(SettingDataType.Shogo);
        }

        /// <summary>
        /// 起動時ファイルデータ変更フラグ
        /// </summary>
        public static bool OriginalModified
        {
            // Set true by every Set* call aimed at Original except SetConStatus. Read into
            // Original, ClearAllData on Original and a successful Write set it back to false.
            // CopyAllData into Original sets it to its isUpdate argument, and other slots never
            // change it.
            get;
            private set;
        }

        /// <summary>
        /// あるファイルデータのファイル形式チェック
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <returns>チェック結果</returns>
        public static bool CheckFile(string filePath)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With XmlResolver set to null, Load does not fetch external DTDs or entities the file
            // may reference.
            xmlDoc.XmlResolver = null;
            // Load is not inside a try here. A missing file or malformed XML reaches the caller as
            // an exception rather than a false result.
            xmlDoc.Load(filePath);

            XmlElement root = xmlDoc.DocumentElement;
            if (root == null)
            {
                return false;
            }

            // ヘッダー情報取得
            XmlNodeList list = root.GetElementsByTagName("header");
            // GetElementsByTagName searches all descendants of the root, not only its direct
            // children, so a header nested at any depth counts. A document with none at all fails.
            if (list.Count == 0)
            {
                return false;
            }
            // Every header element found must pass. The loop returns false at the first header
            // whose fileChar is missing or differs, so one bad header fails the whole file even if
            // others are fine.
            foreach (XmlElement item in list)
            {
                string fileChar = string.Empty;

                // ファイルチェック文字取得・ファイルチェック
                if (!XmlUtil.GetValue(item, "fileChar", ref fileChar))
                {
                    return false;
                }
                // String inequality here is an ordinal, case-sensitive comparison against
                // THeader.FILE_CHAR, so a value that differs only in letter case is rejected.
                if (fileChar != THeader.FILE_CHAR)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// データパスワードのチェック
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <returns>チェック結果</returns>
        public static bool CheckDataPassword(string filePath)
        {
            // The result works as an error flag. False comes back only when a non-empty stored
            // password equals the recomputed hash. True comes back for a file that cannot be
            // loaded, for an absent or empty password, and for a mismatch.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            try
            {
                xmlDoc.Load(filePath);
            }
            catch
            {
                // XMLファイルの形式でない場合はエラー
                return true;
            }

            XmlElement root;
            XmlNodeList list;
            string password = string.Empty;

            // ヘッダー情報取得
            root = xmlDoc.DocumentElement;
            // Every header is read into the same password variable, so when several headers carry
            // dataPassword, the one read last takes effect.
            list = root.GetElementsByTagName("header");
            foreach (XmlElement item in list)
            {
                // データパスワード取得
                XmlUtil.GetValue(item, "dataPassword", ref password);
            }

            // 内容のXMLノードにパスワードがない場合は何もしない
            if (string.IsNullOrEmpty(password))
            {
                return true;
            }

            // Write hashed root.InnerText before it appended dataPassword. InnerText is the
            // concatenated text of every descendant, so removing the stored hash string from the
            // current text rebuilds the hashed input. Example: values "AB" and "12" plus hash H
            // give InnerText "AB12H"; Replace yields "AB12", which hashes to H again if no value
            // changed. Tag names are not part of InnerText, so only text content is covered.
            string checkPassword = CryptoUtil.ComputeHash(root.InnerText.Replace(password, string.Empty));

            // パスワードが一致しない場合はエラー
            if (password != checkPassword)
            {
                // Any edit to a value after saving changes the recomputed hash, so it no longer
                // equals the stored one and the method reports true.
                return true;
            }
            return false;
        }

        /// <summary>
        /// ファイルの読込
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="type">読込先の種類</param>
        /// <returns>チェック結果</returns>
        public static bool Read(string filePath, SettingDataType type)
        {
            // As in CheckFile, Load throws on an unreadable file or malformed XML instead of
            // returning false.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(filePath);

            XmlElement root = xmlDoc.DocumentElement;
            if (root == null)
            {
                return false;
            }

            // Read clears nothing up front. Each category is assigned only inside the loop for its
            // own element, so a file without, say, a muting element leaves mutingInfo[type]
            // exactly as it was before the call. ConStatus is never read from the file.
            XmlNodeList list = root.GetElementsByTagName("header");
            foreach (XmlElement item in list)
            {
                string fileChar = string.Empty;
                string version = string.Empty;

                // ファイルチェック文字取得
                XmlUtil.GetValue(item, "fileChar", ref fileChar);
                // バージョン取得
                XmlUtil.GetValue(item, "version", ref version);
                // ファイル名取得
                string fileName = Path.GetFileName(filePath);

                // Only the file-name part of filePath is kept, without directories. With several
                // header elements the last one overwrites the slot. The dataPassword element is
                // not stored in HeaderInfo.
                header[(int)type] = new HeaderInfo(fileChar, version, fileName);
            }

            XmlNodeList lightCurtainList;
            XmlNodeList areaList;
            list = root.GetElementsByTagName("lightCurtainInf");
            foreach (XmlElement item in list)
            {
                int num = 0;
                int totalBeamNum = 0;
                List<ConfigSetting> configSetting = new List<ConfigSetting>();

                string partNo = string.Empty;

                // CH数取得
                XmlUtil.GetValue(item, "num", ref num);
                if (num > MAX_CH)
                {
                    num = MAX_CH;
                }

                XmlUtil.GetValue(item, "beamTotal", ref totalBeamNum);
                // lightCurtainList is reused as a scratch node list by several sections below;
                // nothing carries over between those uses.
                lightCurtainList = item.GetElementsByTagName("lightCurtain");
                int i = 0;
                // i counts accepted lightCurtain entries. Once MAX_CH have been taken, the rest
                // are skipped and i stops growing. A file listing MAX_CH + 2 lightCurtain elements
                // therefore keeps the first MAX_CH and drops the last two.
                foreach (XmlElement data in lightCurtainList)
                {
                    string partXml = string.Empty;
                    string series = string.Empty;
                    string pitchTypeXml = string.Empty;
                    int beamAxisXml = 0;
                    string specialXml = string.Empty;
                    if (i >= MAX_CH)
                    {
                        continue;
                    }

                    XmlUtil.GetValue(data, "partNo", ref partXml);
                    XmlUtil.GetValue(data, "series", ref series);
                    XmlUtil.GetValue(data, "pitchType", ref pitchTypeXml);
                    XmlUtil.GetValue(data, "beamAxis", ref beamAxisXml);
                    XmlUtil.GetValue(data, "special", ref specialXml);
                    ConfigSetting getData = new ConfigSetting(series, pitchTypeXml, beamAxisXml, specialXml);
                    configSetting.Add(getData);
                    i++;
                }

                ConfigInfo setData = new ConfigInfo();
                setData.Settings = configSetting;

                // A new ConfigInfo replaces the slot for each lightCurtainInf element, so if the
                // file has more than one, only the last survives. Its Settings list order is the
                // file order, which defines the channel indexes used everywhere else.
                configInfo[(int)type] = setData;
            }

            list = root.GetElementsByTagName("cableInf");
            foreach (XmlElement item in list)
            {
                int cableNo = 0;
                int receiverNo = 0;
                int projectorNo = 0;
                XmlUtil.GetValue(item, "cableNo", ref cableNo);
                XmlUtil.GetValue(item, "projector", ref projectorNo);
                XmlUtil.GetValue(item, "receiver", ref receiverNo);
                // The constructor gets receiverNo as its second argument and projectorNo as its
                // third, the reverse of the order the two elements are read in just above.
                cableInfo[(int)type] = new CableInfo(cableNo, receiverNo, projectorNo);
            }

            list = root.GetElementsByTagName("muting");
            foreach (XmlElement item in list)
            {
                int disconnect = 0;
                int overrideSetting = 0;
                double overrideTime = 0.0;
                // A fresh list per muting element collects one MutingSetting per accepted
                // mutingArea, in file order.
                List<MutingSetting> setting = new List<MutingSetting>();
                XmlUtil.GetValue(item, "disconnection", ref disconnect);
                XmlUtil.GetValue(item, "overrideSetting", ref overrideSetting);
                XmlUtil.GetValue(item, "overrideTime", ref overrideTime);

                areaList = item.GetElementsByTagName("mutingArea");
                foreach (XmlElement data in areaList)
                {
                    int iNo = 0;
                    int mode = 0;
                    double timeMarginMin = 0.0;
                    double timeMarginMax = 0.0;
                    string maximTimeData = string.Empty;
                    int exitOnlySetting = 0;
                    double exitOnlyTime = 0.0;
                    int inputOrder = 0;
                    int outputSetting = 0;
                    int beamAxisData = 0;
                    List<MutingArea> AtoB = new List<MutingArea>();
                    List<MutingArea> BtoA = new List<MutingArea>();

                    XmlUtil.GetValue(data, "no", ref iNo);
                    // Entries whose no is above MAX_CH are dropped. The no value itself is not
                    // kept, so surviving entries take list positions in file order, and that
                    // position is what the per-channel methods treat as the channel index. Write
                    // emits no as the 0-based list index.
                    if (iNo > MAX_CH)
                    {
                        continue;
                    }
                    XmlUtil.GetValue(data, "mode", ref mode);
                    XmlUtil.GetValue(data, "timeMarginMin", ref timeMarginMin);
                    XmlUtil.GetValue(data, "timeMarginMax", ref timeMarginMax);
                    XmlUtil.GetValue(data, "maximTime", ref maximTimeData);
                    XmlUtil.GetValue(data, "exitOnlySetting", ref exitOnlySetting);
                    XmlUtil.GetValue(data, "exitOnlyTime", ref exitOnlyTime);
                    XmlUtil.GetValue(data, "inputOrder", ref inputOrder);
                    XmlUtil.GetValue(data, "outputSetting", ref outputSetting);
                    XmlUtil.GetValue(data, "beamAxis", ref beamAxisData);

                    XmlNodeList AtoBList = data.GetElementsByTagName("areaAtoB");
                    foreach (XmlElement AtoBData in AtoBList)
                    {
                        lightCurtainList = AtoBData.GetElementsByTagName("area");
                        // Area numbers start at 1 for each areaAtoB element and count up per area,
                        // so three areas get No 1, 2 and 3. A second areaAtoB element in the same
                        // mutingArea would start again at 1, so numbers can repeat. The file
                        // itself carries no area number.
                        int areaNo = 1;
                        foreach (XmlElement areaData in lightCurtainList)
                        {
                            int start = 0;
                            int end = 0;
                            XmlUtil.GetValue(areaData, "startBeamAxis", ref start);
                            XmlUtil.GetValue(areaData, "endBeamAxis", ref end);
                            MutingArea area = new MutingArea(start, end);
                            area.No = areaNo++;
                            AtoB.Add(area);
                        }
                    }

                    XmlNodeList BtoAList = data.GetElementsByTagName("areaBtoA");
                    foreach (XmlElement BtoAData in BtoAList)
                    {
                        lightCurtainList = BtoAData.GetElementsByTagName("area");
                        // Same 1-based numbering for the B-to-A direction, counted independently
                        // of the A-to-B areas.
                        int areaNo = 1;
                        foreach (XmlElement areaData in lightCurtainList)
                        {
                            int start = 0;
                            int end = 0;
                            XmlUtil.GetValue(areaData, "startBeamAxis", ref start);
                            XmlUtil.GetValue(areaData, "endBeamAxis", ref end);
                            MutingArea area = new MutingArea(start, end);
                            area.No = areaNo++;
                            BtoA.Add(area);
                        }
                    }

                    // The integer fields are cast straight to the MutingSetting enums without
                    // range checks, unlike interLock below, so an out-of-range number is kept as
                    // is. ushort.Parse throws FormatException or OverflowException when maximTime
                    // is not an integer from 0 to 65535. That aborts Read after header, config and
                    // cable have already been written into the slot.
                    MutingSetting areaSetting = new MutingSetting(
                        (MutingSetting.MutingModes)mode,
                        timeMarginMin,
                        timeMarginMax,
                        ushort.Parse(maximTimeData),
                        exitOnlyTime,
                        (MutingSetting.InputOrders)inputOrder,
                        (MutingSetting.SensorTypes)outputSetting,
                        beamAxisData,
                        AtoB,
                        BtoA);

                    setting.Add(areaSetting);
                }

                // The break-wire and override values are cast to their enums unchecked. A later
                // muting element in the file would replace this one.
                mutingInfo[(int)type] = new MutingInfo(
                    (MutingInfo.BreakWireDetections)disconnect,
                    (MutingInfo.OverrideSettings)overrideSetting,
                    overrideTime,
                    setting);
            }

            list = root.GetElementsByTagName("blanking");
            foreach (XmlElement item in list)
            {
                areaList = item.GetElementsByTagName("blankingArea");
                // The slot is replaced with an empty BlankingInfo before areas are appended, so
                // each blanking element starts from scratch. A blanking element without
                // blankingArea children leaves an empty Settings list rather than the old data.
                blankingInfo[(int)type] = new BlankingInfo();
                foreach (XmlElement data in areaList)
                {
                    int no = 0;
                    int beamAxis = 0;
                    int beamBothEnds = 0;
                    List<BlankingArea> fixArea = new List<BlankingArea>();
                    List<BlankingArea> floatingArea = new List<BlankingArea>();

                    XmlUtil.GetValue(data, "no", ref no);
                    // Same rule as for muting: entries with no above MAX_CH are skipped, and the
                    // rest are indexed by their order in the file.
                    if (no > MAX_CH)
                    {
                        continue;
                    }
                    XmlUtil.GetValue(data, "beamAxis", ref beamAxis);
                    XmlUtil.GetValue(data, "beamBothEnds", ref beamBothEnds);

                    XmlNodeList fixList = data.GetElementsByTagName("fixArea");
                    foreach (XmlElement fixData in fixList)
                    {
                        lightCurtainList = fixData.GetElementsByTagName("area");
                        foreach (XmlElement arrayFixData in lightCurtainList)
                        {
                            int start = 0;
                            int end = 0;
                            XmlUtil.GetValue(arrayFixData, "startBeamAxis", ref start);
                            XmlUtil.GetValue(arrayFixData, "endBeamAxis", ref end);
                            fixArea.Add(new BlankingArea(start, end));
                        }
                    }

                    XmlNodeList floatingList = data.GetElementsByTagName("floatingArea");
                    foreach (XmlElement floatingData in floatingList)
                    {
                        lightCurtainList = floatingData.GetElementsByTagName("area");
                        foreach (XmlElement arrayFloatingData in lightCurtainList)
                        {
                            int start = 0;
                            int end = 0;
                            int settingNo = 0;
                            int minBeamAxis = 0;
                            int maxBeamAxis = 0;
                            int mode = 0;
                            XmlUtil.GetValue(arrayFloatingData, "startBeamAxis", ref start);
                            XmlUtil.GetValue(arrayFloatingData, "endBeamAxis", ref end);
                            XmlUtil.GetValue(arrayFloatingData, "settingNo", ref settingNo);
                            // Only floating areas with settingNo 1 or lower are kept. An area with
                            // settingNo 2 or more is skipped before its min, max and mode are even
                            // read.
                            if (settingNo > 1)
                            {
                                continue;
                            }
                            XmlUtil.GetValue(arrayFloatingData, "minBeamAxis", ref minBeamAxis);
                            XmlUtil.GetValue(arrayFloatingData, "maxBeamAxis", ref maxBeamAxis);
                            XmlUtil.GetValue(arrayFloatingData, "mode", ref mode);
                            BlankingArea blankingArea = new BlankingArea(start, end, settingNo, minBeamAxis, maxBeamAxis, mode);
                            floatingArea.Add(blankingArea);
                        }
                    }

                    BlankingSetting area = new BlankingSetting(beamAxis, beamBothEnds, fixArea, floatingArea);
                    // Appending to the BlankingInfo created above keeps entries in blankingArea
                    // order, one per accepted channel.
                    blankingInfo[(int)type].Settings.Add(area);
                }
            }

            list = root.GetElementsByTagName("interLock");
            foreach (XmlElement item in list)
            {
                int interLockJoken = 0;
                XmlUtil.GetValue(item, "setting", ref interLockJoken);
                // An undefined setting value falls back to 0 cast to InterLockJoken, and an
                // undefined select value falls back to InterLockSet.CableSelect. Example: select
                // 99 is stored as CableSelect.
                if (!Enum.IsDefined(typeof(InterLockJoken), interLockJoken))
                {
                    interLockJoken = 0;
                }
                int interLockSet = 0;
                XmlUtil.GetValue(item, "select", ref interLockSet);
                if (!Enum.IsDefined(typeof(InterLockSet), interLockSet))
                {
                    interLockSet = (int)InterLockSet.CableSelect;
                }

                interLockInfo[(int)type] = new InterlockInfo((InterLockJoken)interLockJoken, (InterLockSet)interLockSet);
            }

            list = root.GetElementsByTagName("outsideMonitor");
            foreach (XmlElement item in list)
            {
                int edm = 0;
                int lagAllow = 0;
                XmlUtil.GetValue(item, "setting", ref edm);
                XmlUtil.GetValue(item, "lagAllow", ref lagAllow);
                // CheckSettingData receives lagAllow by ref and may change it before the
                // MonitorInfo is built. The edm value, by contrast, is cast to EdmSettings without
                // any check.
                MonitorInfo.CheckSettingData(ref lagAllow);
                outsideMonitorInfo[(int)type] = new MonitorInfo((MonitorInfo.EdmSettings)edm, lagAllow);
            }

            list = root.GetElementsByTagName("lampSetting");
            foreach (XmlElement item in list)
            {
                areaList = item.GetElementsByTagName("data");
                // As with blanking, the lamp slot is reset for each lampSetting element before its
                // data entries are appended, so each data element becomes one LampSetting in file
                // order.
                lampInfo[(int)type] = new LampInfo();
                foreach (XmlElement data in areaList)
                {
                    List<LampDetail> receiverLamp = new List<LampDetail>();
                    List<LampDetail> projectorLamp = new List<LampDetail>();

                    lightCurtainList = data.GetElementsByTagName("projectorData");
                    foreach (XmlElement detailData in lightCurtainList)
                    {
                        int state = 0;
                        int color = 0;
                        int light = 0;
                        XmlUtil.GetValue(detailData, "state", ref state);
                        XmlUtil.GetValue(detailData, "color", ref color);
                        // Detail entries whose color is not a defined TLampSetting.Color member
                        // are dropped, so that data element simply has fewer details. State and
                        // light are not checked.
                        if (!Enum.IsDefined(typeof(TLampSetting.Color), color))
                        {
                            continue;
                        }
                        XmlUtil.GetValue(detailData, "light", ref light);
                        LampDetail area = new LampDetail(state, color, light);
                        projectorLamp.Add(area);
                    }

                    lightCurtainList = data.GetElementsByTagName("receiverData");
                    foreach (XmlElement detailData in lightCurtainList)
                    {
                        int state = 0;
                        int color = 0;
                        int light = 0;
                        XmlUtil.GetValue(detailData, "state", ref state);
                        XmlUtil.GetValue(detailData, "color", ref color);
                        if (!Enum.IsDefined(typeof(TLampSetting.Color), color))
                        {
                            continue;
                        }
                        XmlUtil.GetValue(detailData, "light", ref light);
                        LampDetail area = new LampDetail(state, color, light);
                        receiverLamp.Add(area);
                    }

                    // LampSetting takes the receiver list first and the projector list second.
                    LampSetting setting = new LampSetting(receiverLamp, projectorLamp);
                    lampInfo[(int)type].Settings.Add(setting);
                }
            }

            // 起動時のファイル更新フラグをクリア
            if (type == SettingDataType.Original)
            {
                // Only a Read into Original clears the flag; reading into Temp or another slot
                // leaves it unchanged. Apart from the root check near the top, Read returns true
                // even when sections were missing or entries were skipped.
                OriginalModified = false;
            }

            return true;
        }

        /// <summary>
        /// ファイルの書込
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <returns>チェック結果</returns>
        public static bool Write(string filePath)
        {
            // The encoding object is only used for its BodyName, "utf-8", which goes into the XML
            // declaration.
            Encoding encoding = Encoding.GetEncoding("UTF-8");
            XmlDeclaration xmlDec;
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement root, rootChild, childEle, dataEle, detailData;
            XmlElement areaAtoB, areaBtoA, area, fixArea, floatingArea;
            // Write serializes slot 0 only, whatever slot the caller last edited. Data held in
            // Temp or another slot reaches the file only after being moved into index 0, for
            // example through CopyAllData.
            const int ORIGINAL_NUM = 0;

            xmlDec = xmlDoc.CreateXmlDeclaration("1.0", encoding.BodyName, null);

            xmlDoc.AppendChild(xmlDec);

            // The root is named settingData. Read and CheckFile do not check the root name, only
            // the elements below it.
            root = xmlDoc.CreateElement("settingData");
            xmlDoc.AppendChild(root);

            rootChild = xmlDoc.CreateElement("header");
            root.AppendChild(rootChild);

            childEle = xmlDoc.CreateElement("fileChar");
            childEle.InnerText = header[ORIGINAL_NUM].FileChar;
            rootChild.AppendChild(childEle);

            FileVersionInfo info =
                FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            // The stored header's Version is overwritten with the running assembly's file version,
            // so writing changes header[0] in memory as well as in the file. FileChar is written
            // unchanged from whatever Read or CopyAllData left in the header.
            header[ORIGINAL_NUM].Version = info.FileVersion;
            childEle = xmlDoc.CreateElement("version");
            childEle.InnerText = header[ORIGINAL_NUM].Version;
            rootChild.AppendChild(childEle);

            rootChild = xmlDoc.CreateElement("lightCurtainInf");
            root.AppendChild(rootChild);

            childEle = xmlDoc.CreateElement("num");
            // num is the current count of config settings, not a stored field. beamTotal comes
            // from TotalBeamAxis.
            childEle.InnerText = configInfo[ORIGINAL_NUM].Settings.Count.ToString();
            rootChild.AppendChild(childEle);

            childEle = xmlDoc.CreateElement("beamTotal");
            childEle.InnerText = configInfo[ORIGINAL_NUM].TotalBeamAxis.ToString();
            rootChild.AppendChild(childEle);
            foreach (ConfigSetting data in configInfo[ORIGINAL_NUM].Settings)
            {
                dataEle = xmlDoc.CreateElement("lightCurtain");
                rootChild.AppendChild(dataEle);

                childEle = xmlDoc.CreateElement("partNo");
                childEle.InnerText = data.PartNo;
                dataEle.AppendChild(childEle);

                childEle = xmlDoc.CreateElement("series");
                childEle.InnerText = data.SeriesName;
                dataEle.AppendChild(childEle);

                childEle = xmlDoc.CreateElement("pitchType");
                childEle.InnerText = data.PitchType;
                dataEle.AppendChild(childEle);

                childEle = xmlDoc.CreateElement("beamAxis");
                childEle.InnerText = data.BeamCount.ToString();
                dataEle.AppendChild(childEle);

                childEle = xmlDoc.CreateElement("special");
                childEle.InnerText = data.Special.ToString();
                dataEle.AppendChild(childEle);
            }

            rootChild = xmlDoc.CreateElement("cableInf");
            root.AppendChild(rootChild);

            childEle = xmlDoc.CreateElement("cableNo");
            childEle.InnerText = cableInfo[ORIGINAL_NUM].CableId.ToString();
            rootChild.AppendChild(childEle);

            // Element order here is projector then receiver, under the same names Read looks up,
            // so the values round-trip despite the constructor's argument order.
            childEle = xmlDoc.CreateElement("projector");
            childEle.InnerText = cableInfo[ORIGINAL_NUM].ProjectorAuxId.ToString();
            rootChild.AppendChild(childEle);

            childEle = xmlDoc.CreateElement("receiver");
            childEle.InnerText = cableInfo[ORIGINAL_NUM].ReceiverAuxId.ToString();
            rootChild.AppendChild(childEle);

            rootChild = xmlDoc.CreateElement("muting");
            root.AppendChild(rootChild);

            childEle = xmlDoc.CreateElement("disconnection");
            childEle.InnerText = ((int)mutingInfo[ORIGINAL_NUM].BreakWireDetection).ToString();
            rootChild.AppendChild(childEle);

            childEle = xmlDoc.CreateElement("overrideSetting");
            childEle.InnerText = ((int)mutingInfo[ORIGINAL_NUM].OverrideSetting).ToString();
            rootChild.AppendChild(childEle);

            childEle = xmlDoc.CreateElement("overrideTime");
            // overrideTime is formatted with the current culture, whereas the muting-area times
            // below use InvariantCulture and so always use '.' as the decimal separator.
            childEle.InnerText = mutingInfo[ORIGINAL_NUM].OverrideTime.ToString();
            rootChild.AppendChild(childEle);
            for (int i = 0; i < mutingInfo[ORIGINAL_NUM].Settings.Count; i++)
            {
                MutingSetting data = mutingInfo[ORIGINAL_NUM].Settings[i];

                dataEle = xmlDoc.CreateElement("mutingArea");
                rootChild.AppendChild(dataEle);

                childEle = xmlDoc.CreateElement("no");
                // no is written as the 0-based list position. Read does not store it and uses it
                // only to drop entries above MAX_CH.
                childEle.InnerText = i.ToString();
                dataEle.AppendChild(childEle);

                childEle = xmlDoc.CreateElement("mode");
                childEle.InnerText = ((int)data.MutingMode).ToString();
                dataEle.AppendChild(childEle);

                childEle = xmlDoc.CreateElement("timeMarginMin");
                childEle.InnerText = data.MutingInputTimeMin.ToString(CultureInfo.InvariantCulture.NumberFormat);
                dataEle.AppendChild(childEle);

                childEle = xmlDoc.CreateElement("timeMarginMax");
                childEle.InnerText = data.MutingInputTimeMax.ToString(CultureInfo.InvariantCulture.NumberFormat);
                dataEle.AppendChild(childEle);

                childEle = xmlDoc.CreateElement("maximTime");
                childEle.InnerText = data.MutingMaxTime.ToString();
                dataEle.AppendChild(childEle);

                childEle = xmlDoc.CreateElement("exitOnlySetting");
                childEle.InnerText = ((int)data.ExitOnlySetting).ToString();
                dataEle.AppendChild(childEle);

                childEle = xmlDoc.CreateElement("exitOnlyTime");
                childEle.InnerText = data.ExitOnlyTime.ToString(CultureInfo.InvariantCulture.NumberFormat);
                dataEle.AppendChild(childEle);

                childEle = xmlDoc.CreateElement("inputOrder");
                childEle.InnerText = ((int)data.InputOrder).ToString();
                dataEle.AppendChild(childEle);

                childEle = xmlDoc.CreateElement("outputSetting");
                childEle.InnerText = ((int)data.SensorType).ToString();
                dataEle.AppendChild(childEle);

                childEle = xmlDoc.CreateElement("beamAxis");
                childEle.InnerText = data.BeamCount.ToString();
                dataEle.AppendChild(childEle);

                // areaAtoB and areaBtoA are always emitted, even when empty. Area No values are
                // not written because Read renumbers them from 1.
                areaAtoB = xmlDoc.CreateElement("areaAtoB");
                dataEle.AppendChild(areaAtoB);
                foreach (MutingArea areaData in data.AreaAtoB)
                {
                    area = xmlDoc.CreateElement("area");
                    areaAtoB.AppendChild(area);

                    childEle = xmlDoc.CreateElement("startBeamAxis");
                    childEle.InnerText = areaData.Start.ToString();
                    area.AppendChild(childEle);

                    childEle = xmlDoc.CreateElement("endBeamAxis");
                    childEle.InnerText = areaData.End.ToString();
                    area.AppendChild(childEle);
                }

                areaBtoA = xmlDoc.CreateElement("areaBtoA");
                dataEle.AppendChild(areaBtoA);
                foreach (MutingArea areaData in data.AreaBtoA)
                {
                    area = xmlDoc.CreateElement("area");
                    areaBtoA.AppendChild(area);

                    childEle = xmlDoc.CreateElement("startBeamAxis");
                    childEle.InnerText = areaData.Start.ToString();
                    area.AppendChild(childEle);

                    childEle = xmlDoc.CreateElement("endBeamAxis");
                    childEle.InnerText = areaData.End.ToString();
                    area.AppendChild(childEle);
                }
            }

            rootChild = xmlDoc.CreateElement("blanking");
            root.AppendChild(rootChild);
            for (int i = 0; i < blankingInfo[ORIGINAL_NUM].Settings.Count; i++)
            {
                BlankingSetting data = blankingInfo[ORIGINAL_NUM].Settings[i];

                dataEle = xmlDoc.CreateElement("blankingArea");
                rootChild.AppendChild(dataEle);

                childEle = xmlDoc.CreateElement("no");
                // As with muting, no is the 0-based position of the setting in the blanking list.
                childEle.InnerText = i.ToString();
                dataEle.AppendChild(childEle);

                childEle = xmlDoc.CreateElement("beamAxis");
                childEle.InnerText = data.BeamCount.ToString();
                dataEle.AppendChild(childEle);

                childEle = xmlDoc.CreateElement("beamBothEnds");
                childEle.InnerText = data.UseBothEnds.ToString();
                dataEle.AppendChild(childEle);

                // fixArea and floatingArea containers are written even when empty. Floating areas
                // carry settingNo, min, max and mode, and Read keeps only those with settingNo up
                // to 1.
                fixArea = xmlDoc.CreateElement("fixArea");
                dataEle.AppendChild(fixArea);
                foreach (BlankingArea areaData in data.FixBlankingAreaList)
                {
                    area = xmlDoc.CreateElement("area");
                    fixArea.AppendChild(area);

                    childEle = xmlDoc.CreateElement("startBeamAxis");
                    childEle.InnerText = areaData.StartBeamAxis.ToString();
                    area.AppendChild(childEle);

                    childEle = xmlDoc.CreateElement("endBeamAxis");
                    childEle.InnerText = areaData.EndBeamAxis.ToString();
                    area.AppendChild(childEle);
                }

                floatingArea = xmlDoc.CreateElement("floatingArea");
                dataEle.AppendChild(floatingArea);
                foreach (BlankingArea areaData in data.FloatingArea)
                {
                    area = xmlDoc.CreateElement("area");
                    floatingArea.AppendChild(area);

                    childEle = xmlDoc.CreateElement("startBeamAxis");
                    childEle.InnerText = areaData.StartBeamAxis.ToString();
                    area.AppendChild(childEle);

                    childEle = xmlDoc.CreateElement("endBeamAxis");
                    childEle.InnerText = areaData.EndBeamAxis.ToString();
                    area.AppendChild(childEle);

                    childEle = xmlDoc.CreateElement("settingNo");
                    childEle.InnerText = areaData.SettingNo.ToString();
                    area.AppendChild(childEle);

                    childEle = xmlDoc.CreateElement("minBeamAxis");
                    childEle.InnerText = areaData.MinBeamAxis.ToString();
                    area.AppendChild(childEle);

                    childEle = xmlDoc.CreateElement("maxBeamAxis");
                    childEle.InnerText = areaData.MaxBeamAxis.ToString();
                    area.AppendChild(childEle);

                    childEle = xmlDoc.CreateElement("mode");
                    childEle.InnerText = areaData.Mode.ToString();
                    area.AppendChild(childEle);
                }
            }

            rootChild = xmlDoc.CreateElement("interLock");
            root.AppendChild(rootChild);

            childEle = xmlDoc.CreateElement("setting");
            // Enum values are written as their integer value, and Read accepts them only if
            // Enum.IsDefined confirms them.
            childEle.InnerText = ((int)interLockInfo[ORIGINAL_NUM].LockJoken).ToString();
            rootChild.AppendChild(childEle);

            childEle = xmlDoc.CreateElement("select");
            childEle.InnerText = ((int)interLockInfo[ORIGINAL_NUM].LockSet).ToString();
            rootChild.AppendChild(childEle);

            rootChild = xmlDoc.CreateElement("outsideMonitor");
            root.AppendChild(rootChild);

            childEle = xmlDoc.CreateElement("setting");
            childEle.InnerText = ((int)outsideMonitorInfo[ORIGINAL_NUM].EdmSetting).ToString();
            rootChild.AppendChild(childEle);

            childEle = xmlDoc.CreateElement("lagAllow");
            childEle.InnerText = outsideMonitorInfo[ORIGINAL_NUM].LagAllow.ToString();
            rootChild.AppendChild(childEle);

            rootChild = xmlDoc.CreateElement("lampSetting");
            root.AppendChild(rootChild);
            // Each LampSetting becomes one data element holding its projector details first, then
            // its receiver details. Read collects the two kinds by tag name, so their order within
            // the element does not matter.
            foreach (LampSetting data in lampInfo[ORIGINAL_NUM].Settings)
            {
                dataEle = xmlDoc.CreateElement("data");
                rootChild.AppendChild(dataEle);
                foreach (LampDetail details in data.Projector)
                {
                    detailData = xmlDoc.CreateElement("projectorData");
                    dataEle.AppendChild(detailData);

                    childEle = xmlDoc.CreateElement("state");
                    childEle.InnerText = details.State.ToString();
                    detailData.AppendChild(childEle);

                    childEle = xmlDoc.CreateElement("color");
                    childEle.InnerText = details.Color.ToString();
                    detailData.AppendChild(childEle);

                    childEle = xmlDoc.CreateElement("light");
                    childEle.InnerText = details.Light.ToString();
                    detailData.AppendChild(childEle);
                }

                foreach (LampDetail details in data.Receiver)
                {
                    detailData = xmlDoc.CreateElement("receiverData");
                    dataEle.AppendChild(detailData);

                    childEle = xmlDoc.CreateElement("state");
                    childEle.InnerText = details.State.ToString();
                    detailData.AppendChild(childEle);

                    childEle = xmlDoc.CreateElement("color");
                    childEle.InnerText = details.Color.ToString();
                    detailData.AppendChild(childEle);

                    childEle = xmlDoc.CreateElement("light");
                    childEle.InnerText = details.Light.ToString();
                    detailData.AppendChild(childEle);
                }
            }

            // ルート以下のハッシュを算出・取得
            string hash = CryptoUtil.ComputeHash(root.InnerText);

            // ヘッダ－情報の末尾にパスワード用のハッシュを付与
            XmlNodeList headerList = root.GetElementsByTagName("header");
            // The hash was taken before any dataPassword element existed. That is why
            // CheckDataPassword strips the hash text before recomputing. Adding another text
            // element after this point would make every saved file fail that check.
            foreach (XmlElement item in headerList)
            {
                childEle = xmlDoc.CreateElement("dataPassword");
                childEle.InnerText = hash;
                item.AppendChild(childEle);
            }

            try
            {
                // If Save throws, false is returned and OriginalModified keeps its value, so the
                // unsaved state is still reported.
                xmlDoc.Save(filePath);
            }
            catch
            {
                return false;
            }

            // 起動時のファイル更新フラグをクリア
            // ※シャットダウン時に再度保存ダイアログを表示するため
            OriginalModified = false;

            return true;
        }

        #region 設定データファイルクラス(元・テンポラリ間のファイルデータ操作)
        /// <summary>
        /// あるファイルのデータを別のファイルにコピー
        /// </summary>
        /// <param name="source_t">コピー元</param>
        /// <param name="target_t">コピー先</param>
        /// <param name="isUpdate">元ファイルデータ操作の場合、変更フラグ</param>
        public static void CopyAllData(SettingDataType source_t, SettingDataType target_t, Boolean isUpdate)
        {
            // Each category is replaced through its own Copy method, except conStatus, which is
            // assigned directly. Copying a slot onto itself simply replaces it with its own copy.
            int source = (int)source_t;
            int target = (int)target_t;

            conStatus[target] = conStatus[source];
            header[target] = header[source].Copy();
            configInfo[target] = configInfo[source].Copy();
            cableInfo[target] = cableInfo[source].Copy();
            mutingInfo[target] = mutingInfo[source].Copy();
            blankingInfo[target] = blankingInfo[source].Copy();
            interLockInfo[target] = interLockInfo[source].Copy();
            outsideMonitorInfo[target] = outsideMonitorInfo[source].Copy();
            lampInfo[target] = lampInfo[source].Copy();

            // Only a copy into Original changes the flag, and it takes isUpdate. Example: copying
            // Temp to Original with isUpdate true marks unsaved changes, while false marks none.
            if (target_t == SettingDataType.Original)
            {
                OriginalModified = isUpdate;
            }
        }
        #endregion

        #region 設定データファイルクラス(Get)
        /// <summary>
        /// 接続状態の取得
        /// </summary>
        /// <param name="type">取得先の種類</param>
        /// <returns>接続状態情報</returns>
        public static ConStatus GetConStatus(SettingDataType type)
        {
            // ConStatus is returned as stored.
            return conStatus[(int)type];
        }

        /// <summary>
        /// ヘッダー情報の取得
        /// </summary>
        /// <param name="type">取得先の種類</param>
        /// <returns>ヘッダー情報</returns>
        public static HeaderInfo GetHeaderInfo(SettingDataType type)
        {
            // Returns the stored element without calling Copy, unlike GetConfigInfo and
            // GetMutingInfo.
            return header[(int)type];
        }

        /// <summary>
        /// システム設定情報の取得
        /// </summary>
        /// <param name="type">取得先の種類</param>
        /// <returns>システム設定情報</returns>
        public static ConfigInfo GetConfigInfo(SettingDataType type)
        {
            // Copyで別インスタンスを作ってその値を返す
            return configInfo[(int)type].Copy();
        }

        /// <summary>
        /// ケーブル設定情報の取得
        /// </summary>
        /// <param name="type">取得先の種類</param>
        /// <returns>ケーブル設定情報</returns>
        public static CableInfo GetCableInfo(SettingDataType type)
        {
            // A new CableInfo is filled field by field, so only CableId, ProjectorAuxId and
            // ReceiverAuxId are carried over to the caller.
            CableInfo cableinfo = new CableInfo();
            CableInfo data = cableInfo[(int)type];
            cableinfo.CableId = data.CableId;
            cableinfo.ProjectorAuxId = data.ProjectorAuxId;
            cableinfo.ReceiverAuxId = data.ReceiverAuxId;
            return cableinfo;
        }

        /// <summary>
        /// ミューティング情報の取得
        /// </summary>
        /// <param name="type">取得先の種類</param>
        /// <returns>ミューティング情報</returns>
        public static MutingInfo GetMutingInfo(SettingDataType type)
        {
            // Callers receive a Copy, so their edits reach the slot only through SetMutingInfo,
            // which also sets the flag for Original.
            return mutingInfo[(int)type].Copy();
        }

        /// <summary>
        /// ブランキング情報の取得
        /// </summary>
        /// <param name="type">取得先の種類</param>
        /// <returns>ブランキング情報</returns>
        public static BlankingInfo GetBlankingInfo(SettingDataType type)
        {
            // Returns the stored element without calling Copy. InitializeBlankingSetting edits
            // this object directly and then stores it again through SetBlankingInfo.
            return blankingInfo[(int)type];
        }

        /// <summary>
        /// インターロック情報の取得
        /// </summary>
        /// <param name="type">取得先の種類</param>
        /// <returns>インターロック情報</returns>
        public static InterlockInfo GetInterlockInfo(SettingDataType type)
        {
            // Only LockJoken and LockSet are carried into the new InterlockInfo.
            InterlockInfo interlockinfo = new InterlockInfo();
            InterlockInfo temp = interLockInfo[(int)type];

            interlockinfo.LockJoken = temp.LockJoken;
            interlockinfo.LockSet = temp.LockSet;
            return interlockinfo;
        }

        /// <summary>
        /// 外部監視用情報の取得
        /// </summary>
        /// <param name="type">取得先の種類</param>
        /// <returns>外部監視用情報</returns>
        public static MonitorInfo GetMonitorInfo(SettingDataType type)
        {
            // Only LagAllow and EdmSetting are carried over; CheckSettingData is not applied here,
            // as it is in Read.
            MonitorInfo monitorInfo = new MonitorInfo();
            MonitorInfo temp = outsideMonitorInfo[(int)type];
            monitorInfo.LagAllow = temp.LagAllow;
            monitorInfo.EdmSetting = temp.EdmSetting;
            return monitorInfo;
        }

        /// <summary>
        /// ランプ設定情報の取得
        /// </summary>
        /// <param name="type">取得先の種類</param>
        /// <returns>ランプ設定情報</returns>
        public static LampInfo GetLampInfo(SettingDataType type)
        {
            // Returns the stored element without calling Copy. InitializeLampSetting edits it
            // directly and stores it again through SetLampInfo.
            return lampInfo[(int)type];
        }
        #endregion

        #region 設定データファイルクラス(Set)
        /// <summary>
        /// 接続状態の設定
        /// </summary>
        /// <param name="data">接続状態情報</param>
        /// <param name="type">設定先の種類</param>
        public static void SetConStatus(ConStatus data, SettingDataType type)
        {
            // Connection state is stored as given, and unlike every other setter it does not mark
            // Original as modified.
            conStatus[(int)type] = data;
        }

        /// <summary>
        /// システム設定情報の設定
        /// </summary>
        /// <param name="data">システム設定情報</param>
        /// <param name="type">設定先の種類</param>
        public static void SetConfigInfo(ConfigInfo data, SettingDataType type)
        {
            // Copyで別インスタンスを作ってその値をセット
            configInfo[(int)type] = data.Copy();

            // Any Set into Original marks it modified, even when the new data equals the old. Sets
            // into other slots leave the flag alone.
            if (type == SettingDataType.Original)
            {
                OriginalModified = true;
            }
        }

        /// <summary>
        /// ケーブル設定情報の設定
        /// </summary>
        /// <param name="data">ケーブル設定情報</param>
        /// <param name="type">設定先の種類</param>
        public static void SetCableInfo(CableInfo data, SettingDataType type)
        {
            cableInfo[(int)type] = data.Copy();

            if (type == SettingDataType.Original)
            {
                OriginalModified = true;
            }
        }

        /// <summary>
        /// ミューティング情報の設定
        /// </summary>
        /// <param name="data">ミューティング情報</param>
        /// <param name="type">設定先の種類</param>
        public static void SetMutingInfo(MutingInfo data, SettingDataType type)
        {
            // Copyで別インスタンスを作ってその値をセット
            mutingInfo[(int)type] = data.Copy();

            if (type == SettingDataType.Original)
            {
                OriginalModified = true;
            }
        }

        /// <summary>
        /// ブランキング情報の設定
        /// </summary>
        /// <param name="data">ブランキング情報</param>
        /// <param name="type">設定先の種類</param>
        public static void SetBlankingInfo(BlankingInfo data, SettingDataType type)
        {
            blankingInfo[(int)type] = data.Copy();

            if (type == SettingDataType.Original)
            {
                OriginalModified = true;
            }
        }

        /// <summary>
        /// インターロック情報の設定
        /// </summary>
        /// <param name="data">インターロック情報</param>
        /// <param name="type">設定先の種類</param>
        public static void SetInterlockInfo(InterlockInfo data, SettingDataType type)
        {
            interLockInfo[(int)type] = data.Copy();

            if (type == SettingDataType.Original)
            {
                OriginalModified = true;
            }
        }

        /// <summary>
        /// モニタ用情報の設定
        /// </summary>
        /// <param name="data">外部監視用情報</param>
        /// <param name="type">設定先の種類</param>
        public static void SetMonitorInfo(MonitorInfo data, SettingDataType type)
        {
            outsideMonitorInfo[(int)type] = data.Copy();

            if (type == SettingDataType.Original)
            {
                OriginalModified = true;
            }
        }

        /// <summary>
        /// ランプ設定情報の設定
        /// </summary>
        /// <param name="data">ランプ設定情報</param>
        /// <param name="type">設定先の種類</param>
        public static void SetLampInfo(LampInfo data, SettingDataType type)
        {
            lampInfo[(int)type] = data.Copy();

            if (type == SettingDataType.Original)
            {
                OriginalModified = true;
            }
        }
        #endregion

        #region 設定データファイルクラス(Initialize)
        /// <summary>
        /// ミューティング情報の初期化
        /// zeroization=ゼロ化
        /// </summary>
        /// <param name="type">初期化先の種類</param>
        public static void InitializeMutingInfo(SettingDataType type)
        {
            // The slot is emptied first, then rebuilt with one default muting entry per config
            // channel, in channel order. With no config channels it stays empty. Each per-channel
            // call goes through SetMutingInfo, so for Original the flag ends up true whenever at
            // least one channel exists.
            mutingInfo[(int)type] = new MutingInfo();

            // 登録されているシステム設定情報の中身だけ処理をする
            for (int n = 0; n < configInfo[(int)type].Settings.Count; n++)
            {
                // 1つのCH
                InitializeMutingSetting(type, n);
            }
        }

        /// <summary>
        /// ミューティング情報の初期化
        /// システム設定情報で指定したCHのミューティングデータのみ処理をする
        /// </summary>
        /// <param name="type">初期化先の種類</param>
        /// <param name="targetCh">対象チャンネル</param>
        public static void InitializeMutingSetting(SettingDataType type, int targetCh)
        {
            // GetMutingInfo returns a Copy. The edit is made on that copy and stored back, as yet
            // another Copy, by SetMutingInfo.
            MutingInfo temp = GetMutingInfo(type);

            // Mutingの初期設定
            temp = InitializeMutingSetting(type, targetCh, temp);

            SetMutingInfo(temp, type);
        }

        /// <summary>
        /// ミューティング情報の初期化
        /// </summary>
        /// <param name="type">対象ファイルデータの種類</param>
        /// <param name="targetCh">対象チャンネル</param>
        /// <param name="mutingInfo">編集対象のミューティング情報</param>
        /// <returns>編集後のミューティング情報</returns>
        public static MutingInfo InitializeMutingSetting(SettingDataType type, int targetCh, MutingInfo mutingInfo)
        {
            // 1. targetChから現在のシステム設定情報を取得
            int beamCount = GetConfigInfo(type).Settings[targetCh].BeamCount;

            // 2. ミューティング設定情報を作成
            List<MutingArea> setAtoB = new List<MutingArea>() { new MutingArea() { Start = 1, End = beamCount } };
            List<MutingArea> setBtoA = new List<MutingArea>() { new MutingArea() { Start = 1, End = beamCount } };
            // Inside this overload mutingInfo names the parameter, not the static field, so only
            // the passed object is edited. The field changes only if the caller stores the result.
            // Example: a channel with 16 beams gets BeamCount 16 and one area from beam 1 to 16 in
            // each direction.
            MutingSetting setting = new MutingSetting();
            setting.BeamCount = beamCount;
            setting.AreaAtoB = setAtoB;
            setting.AreaBtoA = setBtoA;

            // 3. ミューティング情報のリストに1のレコードが無ければミューティング情報を追加し、1のCHのレコードを2の設定に上書き
            // CH数とレコードの数を合わせている
            if (mutingInfo.Settings.Count > targetCh)
            {
                // When the list is shorter, the setting is appended at the end rather than placed
                // at targetCh. With 1 entry and targetCh 3 it lands at index 1. Filling channels
                // in ascending order from 0, as InitializeMutingInfo does, keeps list index equal
                // to channel. targetCh must also be a valid index into the config settings read
                // above.
                mutingInfo.Settings[targetCh] = setting;
            }
            else
            {
                mutingInfo.Settings.Add(setting);
            }

            return mutingInfo;
        }

        /// <summary>
        /// ブランキング情報の初期化
        /// zeroization=ゼロ化
        /// </summary>
        /// <param name="type">初期化先の種類</param>
        public static void InitializeBlankingInfo(SettingDataType type)
        {
            // Same rebuild as InitializeMutingInfo: empty the slot, then add one default entry per
            // config channel, in channel order.
            blankingInfo[(int)type] = new BlankingInfo();

            // 登録されているシステム設定情報の中身だけ処理をする
            for (int n = 0; n < configInfo[(int)type].Settings.Count; n++)
            {
                // 1つのCH
                InitializeBlankingSetting(type, n);
            }
        }

        /// <summary>
        /// ブランキング情報の初期化
        /// </summary>
        /// <param name="type">初期化先の種類</param>
        /// <param name="targetCh">対象チャンネル</param>
        public static void InitializeBlankingSetting(SettingDataType type, int targetCh)
        {
            BlankingInfo temp = GetBlankingInfo(type);
            BlankingSetting setting = new BlankingSetting();

            // A reset channel keeps only its beam count from the config, with UseBothEnds 0. Its
            // fixed and floating areas are whatever a new BlankingSetting starts with.
            setting.BeamCount = GetConfigInfo(type).Settings[targetCh].BeamCount;
            setting.UseBothEnds = 0;

            // Same replace-or-append rule as InitializeMutingSetting: a targetCh beyond the list
            // end is appended at the next free index.
            if (temp.Settings.Count > targetCh)
            {
                temp.Settings[targetCh] = setting;
            }
            else
            {
                temp.Settings.Add(setting);
            }

            // SetBlankingInfo stores a Copy of the edited object and marks Original modified when
            // type is Original.
            SetBlankingInfo(temp, type);
        }

        /// <summary>
        /// ランプ設定情報の初期化
        /// zeroization=ゼロ化
        /// </summary>
        /// <param name="type">初期化先の種類</param>
        public static void InitializeLampInfo(SettingDataType type)
        {
            // Empties the lamp slot, then adds one default LampSetting per config channel through
            // InitializeLampSetting.
            lampInfo[(int)type] = new LampInfo();

            // 指定箇所の情報をすべて初期に戻す
            for (int n = 0; n < configInfo[(int)type].Settings.Count; n++)
            {
                // 1つのCH
                InitializeLampSetting(type, n);
            }
        }

        /// <summary>
        /// ランプ設定情報の初期化
        /// </summary>
        /// <param name="type">初期化先の種類</param>
        /// <param name="targetCh">対象チャンネル</param>
        public static void InitializeLampSetting(SettingDataType type, int targetCh)
        {
            LampInfo temp = GetLampInfo(type);

            // 該当箇所のランプ情報を初期値にする
            if (temp.Settings.Count > targetCh)
            {
                // Replace-or-append as in the muting and blanking versions; SetLampInfo below
                // stores a Copy and sets the flag for Original.
                temp.Settings[targetCh] = new LampSetting();
            }
            else
            {
                temp.Settings.Add(new LampSetting());
            }

            SetLampInfo(temp, type);
        }

        /// <summary>
        /// 外部監視用情報の初期化
        /// zeroization=ゼロ化
        /// </summary>
        /// <param name="type">初期化先の種類</param>
        public static void InitializeMonitorInfo(SettingDataType type)
        {
            // Unlike the other initializers, this writes the field directly without a Set call, so
            // OriginalModified is not touched.
            outsideMonitorInfo[(int)type] = new MonitorInfo();
        }

        /// <summary>
        /// すべてのデータを初期化
        /// zeroization=ゼロ化
        /// </summary>
        /// <param name="type">初期化先の種類</param>
        public static void ClearAllData(SettingDataType type)
        {
            // conStatus goes back to ConStatus.SenDoki, and every other category gets a fresh
            // default object. Clearing Original also marks it unmodified.
            conStatus[(int)type] = ConStatus.SenDoki;
            header[(int)type] = new HeaderInfo();
            configInfo[(int)type] = new ConfigInfo();
            cableInfo[(int)type] = new CableInfo();
            mutingInfo[(int)type] = new MutingInfo();
            blankingInfo[(int)type] = new BlankingInfo();
            interLockInfo[(int)type] = new InterlockInfo();
            outsideMonitorInfo[(int)type] = new MonitorInfo();
            lampInfo[(int)type] = new LampInfo();

            if (type == SettingDataType.Original)
            {
                OriginalModified = false;
            }
        }
        #endregion

        #region 設定データファイルクラス(Delete)
        /// <summary>
        /// 指定したchのミューティング情報、ブランキング情報、ランプ情報を削除
        /// </summary>
        /// <param name="ch">Ch数</param>
        /// <param name="type">初期化先の種類</param>
        public static void DeleteChData(int ch, SettingDataType type)
        {
            // 指定したchのミューティング情報
            mutingInfo[(int)type].Settings.RemoveAt(ch);

            // 指定したchのブランキング情報
            blankingInfo[(int)type].Settings.RemoveAt(ch);

            // 指定したchのランプ情報
            lampInfo[(int)type].Settings.RemoveAt(ch);
        }
        #endregion
    }
}
