/*
 * Answers small light-curtain questions from static state and ConstUtil tables. It decides whether
 * lengths are shown in inches, gives the first-beam distance and the beam pitch for a pitch code,
 * and puts indicator lamps in display order. The class cannot be instantiated. Its developer-mode
 * flag and indicator display state are static, so all code in the process reads and changes the
 * same values.
 */
using System;
using System.Collections.Generic;
using Common.Xml.LightCurtain;

namespace Common.Util
{
    /// <summary>
    /// 光線式安全装置ユーティリティクラス
    /// </summary>
    public class LightCurtainUtil
    {
        /// <summary>
        /// インジケータ点灯表示状態
        /// </summary>
        public enum IndicatorLightDisplayList
        {
            /// <summary>ランプ設定なし</summary>
            NoSetting = 0,

            /// <summary>「共通で使用」</summary>
            Common = 1,

            /// <summary>「個別-送光側」</summary>
            IndividualProjector = 2,

            /// <summary>「個別-受光側」</summary>
            IndividualReceiver = 3

        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private LightCurtainUtil()
        {

        }

        /// <summary>
        /// 開発者モードの設定
        /// </summary>
        public static Boolean IsDeveloperMode { get; set; }

        /// <summary>
        /// インチ単位表示
        /// </summary>
        public static bool IsInchVisible
        {
            // Reads ThreadUtil.CurrentCulture, not the thread's own culture. It is true for any
            // culture name that starts with en, such as en-US or en-GB, and false for every other
            // name.
            get { return ThreadUtil.CurrentCulture.Name.StartsWith(ConstUtil.TLanguage.EN); }
        }
        /// <summary>
        /// 第１光軸までの距離を求める。
        /// </summary>
        /// <param name="pitchType">選択した光幕のピッチ種別の文字列</param>
        /// <returns>ディフォルトのディスタンス</returns>
        public static int GetFirstAxisDistance(string pitchType)
        {
            // Maps pitch code F, H or A to a first-beam distance of 5, 10 or 20. Any other code,
            // including null or a lower-case letter, falls to the default and yields 1.
            switch (pitchType)
            {
                case ConstUtil.TStruct.TPitchType.FINGER:
                    return (int)ConstUtil.TLightCurtain.FirstAxisDistance.Finger;
                case ConstUtil.TStruct.TPitchType.HAND:
                    return (int)ConstUtil.TLightCurtain.FirstAxisDistance.Hand;
                case ConstUtil.TStruct.TPitchType.ARM:
                    return (int)ConstUtil.TLightCurtain.FirstAxisDistance.Arm;
                default:
                    //例外
                    return 1;
            }
        }

        /// <summary>
        /// インジケータ点灯表示状態
        /// </summary>
        public static IndicatorLightDisplayList IndicatorLightDisplayState
        {
            get { return indicatorLightDisplayState; }
            set { indicatorLightDisplayState = value; }
        }
        /// <summary>
        /// Starts as NoSetting. Because the field is static, it keeps the last value assigned for
        /// the life of the process.
        /// </summary>
        private static IndicatorLightDisplayList indicatorLightDisplayState = IndicatorLightDisplayList.NoSetting;

        /// <summary>
        /// ピッチサイズを取得する。
        /// </summary>
        /// <param name="pitchType">選択した光幕のピッチ種別の文字列</param>
        /// <returns>ピッチサイズ</returns>
        public static int GetPitchSize(string pitchType)
        {
            // Uses the same codes as GetFirstAxisDistance, mapped to pitches of 10, 20 and 40.
            // Unknown codes also give 1.
            switch (pitchType)
            {
                case ConstUtil.TStruct.TPitchType.FINGER:
                    return (int)ConstUtil.TLightCurtain.PitchSize.Finger;
                case ConstUtil.TStruct.TPitchType.HAND:
                    return (int)ConstUtil.TLightCurtain.PitchSize.Hand;
                case ConstUtil.TStruct.TPitchType.ARM:
                    return (int)ConstUtil.TLightCurtain.PitchSize.Arm;
                default:
                    //例外
                    return 1;
            }
        }



        /// <summary>
        /// 受光部表示灯Displayリスト並び替え
        /// </summary>
        /// <param name="list">表示灯Displayリスト</param>
        /// <returns>並び替え終了リスト</returns>
        public static List<LampDetail> LampSort(List<LampDetail> list)
        {
            List<LampDetail> returnList = new List<LampDetail>();

            // Walks lampList in its fixed order and, for each state, copies every matching entry
            // from the input. The result follows lampList's order, and entries sharing a state
            // keep their input order. States not in lampList (None, TopOpticalAxis,
            // BottomOpticalAxis, AllIncident) are dropped. For example, [Muting, AllIncident,
            // LampInput2, Muting] becomes [LampInput2, Muting, Muting]. The input list itself is
            // not modified.
            foreach (var state in lampList)
            {
                foreach (LampDetail ld in list)
                {
                    if (state == ld.State)
                    {
                        returnList.Add(ld);
                    }
                }
            }
            return returnList;
        }

        /// <summary>
        /// 表示灯Displayリスト並び替え配列
        /// </summary>
        private static int[] lampList = new int[] {
            (int)ConstUtil.TSettingDataXML.TLampSetting.State.LampInput1,                
            (int)ConstUtil.TSettingDataXML.TLampSetting.State.LampInput2,                
            (int)ConstUtil.TSettingDataXML.TLampSetting.State.OssdOn,                    
            (int)ConstUtil.TSettingDataXML.TLampSetting.State.OssdOff,                   
            (int)ConstUtil.TSettingDataXML.TLampSetting.State.InterLock,                 
            (int)ConstUtil.TSettingDataXML.TLampSetting.State.TestInput,                 
            (int)ConstUtil.TSettingDataXML.TLampSetting.State.LockOut,                   
            (int)ConstUtil.TSettingDataXML.TLampSetting.State.Muting,                    
            (int)ConstUtil.TSettingDataXML.TLampSetting.State.Override
        };
    }
}
