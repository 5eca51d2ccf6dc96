/*
 * Holds light curtain model data read from config.xml in the Xml folder, one LightCurtainModel per
 * detail element, carrying its series name, pitch type, pitch and list of beam counts. Read
 * rebuilds the static list in file order, and GetLightCurtainModel finds the first entry matching
 * a series name and pitch type. Read must run before any lookup.
 */
using System;
using System.Collections.Generic;

using System.Xml;

using Framework.Util.Log;
using Common.Util;

namespace Common.Xml.Config
{
    [Serializable]
    public class LightCurtainModel
    {
        /// <summary>
        /// The beam count list is stored as the same instance the caller passes in.
        /// </summary>
        public LightCurtainModel(string seriesName, string pitchType, int pitch, List<int> beamCountList)
        {
            this.SeriesName = seriesName;
            this.PitchType = pitchType;
            this.PitchLength = pitch;
            this.BeamCountList = beamCountList;
        }

        /// <summary>
        /// シリーズ名を取得
        /// </summary>
        public string SeriesName { get; private set; }

        /// <summary>
        /// ピッチ種別を取得
        /// </summary>
        public string PitchType { get; private set; }

        /// <summary>
        /// ピッチの長さを取得
        /// </summary>
        public int PitchLength { get; private set; }

        /// <summary>
        /// 光軸数リスト
        /// </summary>
        public List<int> BeamCountList { get; private set; }
    }

    public class LightCurtainModelXml
    {
        #region プライベートな定数

        /// <summary> XMLファイルの格納ディレクトリ </summary> 
        private const string BASE_DIR = "Xml";
        /// <summary> XMLファイル名 </summary> 
        private const string FILE_PATH = "config.xml";
        #endregion

        #region プライベートなメンバー
        /// <summary> シリーズXmlマスタリスト </summary>
        private static List<LightCurtainModel> lightCurtainModelList = null;
        #endregion

        #region パブリックメソッド

        /// <summary>
        /// config.xml から読み込む処理
        /// </summary>
        /// <returns></returns>
        public static bool Read()
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;

            // シリーズリストの初期化
            lightCurtainModelList = new List<LightCurtainModel>();

            document.Load(PathUtil.GetFilePath(BASE_DIR, FILE_PATH));

            //RootElement（configData）を取得
            XmlElement root = document.DocumentElement;

            //Root<series>をXmlNode化
            XmlNodeList nodeList = root.GetElementsByTagName("series");

            //<series>単位でxmlを読み込む
            foreach (XmlElement seriesNode in nodeList)
            {
                // 既定値

                //シリーズ名
                string seriesName = string.Empty;
                //ピッチタイプ
                string pitchType = string.Empty;
                //ピッチ
                string pitch = string.Empty;
                //ビーム数
                var beamCountList = new List<int>();

                // シリーズ名 
                XmlUtil.GetValue(seriesNode, "seriesName", ref seriesName);

                // Each detail element under a series yields its own model, all sharing the series
                // name read just above.
                XmlNodeList subNodeList = seriesNode.GetElementsByTagName("detail");
                foreach (XmlElement detailNode in subNodeList)
                {
                    // A fresh list per detail keeps models from sharing one beam count list.
                    beamCountList = new List<int>();
                    // ピッチタイプ
                    XmlUtil.GetValue(detailNode, "pitchType", ref pitchType);

                    // ピッチ
                    XmlUtil.GetValue(detailNode, "pitch", ref pitch);

                    XmlNodeList sub2NodeList = detailNode.GetElementsByTagName("beamAxis");
                    foreach (XmlElement beamNode in sub2NodeList)
                    {
                        // ビーム数
                        beamCountList.Add(int.Parse(beamNode.InnerText));
                    }

                    // Elementにて取得したデータをマスタに登録する
                    lightCurtainModelList.Add(new LightCurtainModel(seriesName, pitchType, int.Parse(pitch), beamCountList));
                }
            }
            // Returns true whenever loading finishes without an exception; a file with no series
            // elements gives an empty list and still true.
            return true;
        }

        /// <summary>
        /// シリーズ名と該当するピッチ種別を指定し条件に該当するモデルを取得する
        /// </summary>
        /// <param name="seriesName">取得条件となるシリーズ名を指定</param>
        /// <param name="pitchType">取得条件となるピッチ種別を指定</param>
        /// <returns></returns>
        public static LightCurtainModel GetLightCurtainModel(string seriesName, string pitchType)
        {
            // Returns the first match in file order, or null when no model has both values; both
            // comparisons are exact and case-sensitive.
            foreach (LightCurtainModel element in lightCurtainModelList)
            {
                if (element.SeriesName == seriesName && element.PitchType == pitchType)
                {
                    return element;
                }
            }
            return null;
        }

        #endregion
    }
}
