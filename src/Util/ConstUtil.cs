/*
 * Holds the tool's fixed values as constants and enums, grouped in nested structs that act only as
 * scopes, with no state and no methods. Because these are const fields and enum members, their
 * values are copied into calling code when it compiles, so any change needs every user rebuilt.
 * Other helpers read the values directly. The pitch codes and the distance, size and pitch enums
 * feed LightCurtainUtil's lookups. PathUtil and LightCurtainUtil match the two-letter TLanguage
 * codes against the start of culture names, while StringUtil compares a full TCultureName string
 * whole. TInitialValue and TShipmentSetting both hold default settings, and several of them must
 * agree in number with enums in TStruct.
 */
using System;
using System.Windows;
using Common.Xml.Cable;
using Common.Xml.LightCurtain;
namespace Common.Util
{
    /// <summary>
    /// 定数値クラス。AssemblyInfo.csでアセンブリ版数の設定、定値値クラスでリビジョンを設定し、同一定義値ファイルを使用するシステム負荷を軽減.
    /// </summary>
    public class ConstUtil
    {
        /// <summary>
        /// 共通定数宣言体
        /// </summary>
        public struct TCableSettingXml
        {
            /// <summary>
            /// インターロック情報、ミューティングランプを備えている場合、結線のケーブルに対して固定値とする
            /// </summary>
            public enum FunctionCode
            { 
                /// <summary>
                /// Zero is the enum's default value, so a FunctionCode field that was never
                /// assigned reads as None.
                /// </summary>
                None = 0x0,
                /// <summary>
                /// Written in hex but equal to 9. TStruct.ExternalInputStatus.InterLockSetInput has
                /// the same number, so a cast between the two enums keeps this member.
                /// </summary>
                InterLock = 0x9
            };
        }
        /// <summary>
        /// カルチャ設定.
        /// </summary>
        public struct TCultureName
        {
            /// <summary>日本語</summary>
            public const string JA = "ja-JP";

            /// <summary>英語</summary>
            public const string EN = "en-US";

            /// <summary>中国語</summary>
            public const string ZH = "zh-CN";

            /// <summary>韓国語</summary>
            public const string KO = "ko-KR";

            /// <summary>フランス語</summary>
            public const string FR = "fr-FR";

            /// <summary>ドイツ語</summary>
            public const string DE = "de-DE";

            /// <summary>ポーランド語</summary>
            public const string PL = "pl-PL";

            /// <summary>スペイン語</summary>
            public const string ES = "es-ES";

            /// <summary>イタリア語</summary>
            public const string IT = "it-IT";
        }

        /// <summary>
        /// Ver1.40追加
        /// 機能コード 共通（呼出元画面識別）.
        /// </summary>
        public struct TFunctionCode
        {
            /// <summary>ミューティングチャート</summary>
            public const string MUTING_CHART = "1001";

            /// <summary>ミューティング検出領域設定</summary>
            public const string MUTING_AREA = "1002";

            /// <summary>ブランキング</summary>
            public const string BLANKING = "1003";

            /// <summary>インターロック</summary>
            public const string INTALOCK = "1004";

            /// <summary>外部機器モニタ</summary>
            public const string DEVICEMONITOR = "1005";

            /// <summary>光幕構成</summary>
            public const string LIGHTCURTAIN_KOSEI = "2001";

            /// <summary>入出力ケーブル</summary>
            public const string INPUT_OUTPUT_CABLE = "2002";

            /// <summary>表示灯</summary>
            public const string SHOW_LAMP = "2003";

            /// <summary>動作モニタ</summary>
            public const string ACTION_MONITOR = "3001";

            /// <summary>動作モニタ詳細（保全モードOFF）</summary>
            public const string ACTION_MONITOR_MAINTENANCE_MODE = "3100";

            /// <summary>光線式安全装置情報 : 情報</summary>
            public const string LIGHTCURTAIN_INFO_INFORMATION = "4100";
            /// <summary>光線式安全装置情報 : エラー履歴</summary>
            public const string LIGHTCURTAIN_INFO_ERROR_HISTORY = "4110";
            /// <summary>光線式安全装置情報 : 入射設定点数</summary>
            public const string LIGHTCURTAIN_INFO_NYUSHAKO_HISTORY = "4120";
            /// <summary>光線式安全装置情報 : 設定履歴</summary>
            public const string LIGHTCURTAIN_INFO_SETTING_HISTORY = "4130";
            /// <summary>光線式安全装置情報 : パスワード初期化</summary>
            public const string LIGHTCURTAIN_INFO_PASSWORD_INIT = "4140";
            /// <summary>光線式安全装置情報 : 設定初期化</summary>
            public const string LIGHTCURTAIN_INFO_SETTING_INIT = "4150";

            /// <summary>インタフェースモジュール情報 : 情報</summary>
            public const string INTERFACE_MODULE_INFO_INFORMATION = "4200";
            /// <summary>インタフェースモジュール情報 : エラー履歴</summary>
            public const string INTERFACE_MODULE_INFO_ERROR_HISTORY = "4210";
            /// <summary>インタフェースモジュール情報 : コピー保護表示</summary>
            public const string INTERFACE_MODULE_INFO_COPYPROTECT_SHOW = "4220";
            /// <summary>インタフェースモジュール情報 : コピー保護設定</summary>
            public const string INTERFACE_MODULE_INFO_COPYPROTECT_SETTING = "4230";
            /// <summary>インタフェースモジュール情報 : データ初期化</summary>
            public const string INTERFACE_MODULE_INFO_DATA_INITIALIZE = "4240";

            /// <summary>Read : 光線式安全装置</summary>
            public const string LIGHTCURTAIN_READ = "8010";

            /// <summary>Read : インタフェースモジュール</summary>
            public const string INTERFACE_MODULE_READ = "8020";

            /// <summary>Write : 光線式安全装置</summary>
            public const string LIGHTCURTAIN_WRITE = "8030";

            /// <summary>Write : インタフェースモジュール</summary>
            public const string INTERFACE_MODULE_WRITE = "8040";

            /// <summary>Compare : 光線式安全装置</summary>
            public const string LIGHTCURTAIN_COMPARE = "8050";

            /// <summary>Compare : インタフェースモジュール</summary>
            public const string INTERFACE_MODULE_COMPARE = "8060";

            /// <summary>Reboot : 光線式安全装置</summary>
            public const string LIGHTCURTAIN_REBOOT = "8070";

            /// <summary>ロックアウトモニタ : 光線式安全装置</summary>
            public const string LIGHTCURTAIN_LOCKOUT_MONITOR = "8080";
        }

        /// <summary>
        /// 設定値初期値
        /// </summary>
        public struct TInitialValue
        {
            /// <summary>ミューティング機能-継続可能時間設定-上限時間(秒)(初期化：7200)</summary>
            public const int MUTING_MAX_TIME = 7200;
            /// <summary>インターロック情報-条件</summary>
            public const ConstUtil.TStruct.InterLockJoken INTERLOCK_JOKEN = ConstUtil.TStruct.InterLockJoken.StartRestart;
            /// <summary>インターロック情報-セット</summary>
            public const ConstUtil.TStruct.InterLockSet INTERLOCK_SET = ConstUtil.TStruct.InterLockSet.CableSelect;
            /// <summary>インプットユニット情報-入時間最小/初期値</summary>
            public const double MUTING_INPUT_TIME_MIN = 0.03;
            /// <summary>インプットユニット情報-入時間最大/初期値</summary>
            public const double MUTING_INPUT_TIME_MAX = 3.0;
            /// <summary>インプットユニット情報-「インプットユニット情報」設定-exit-only時間/初期値</summary>
            public const double EXIT_ONLY_TIME = 4;

            /// <summary>ブランキング設定-モード</summary>
            public enum Blanking
            {
                /// <summary>
                /// The only member. Zero is also the enum's default, so a newly created field of
                /// this type already holds beamBothEnds.
                /// </summary>
                beamBothEnds = 0
            };
            /// <summary>
            /// ミューティング設定-モード.
            /// </summary>
            public enum Muting
            {
                /// <summary>
                /// The only member. Struct0x22.MutingMode in the shipment settings is also 0, so
                /// both defaults give the same number.
                /// </summary>
                mutingMode = 0
            };
        }

        /// <summary>
        /// 言語設定値定数宣言体.
        /// </summary>
        public struct TLanguage
        {
            /// <summary>自動</summary>
            public const string AUTO = "auto";

            /// <summary>日本語</summary>
            public const string JA = "ja";

            /// <summary>英語</summary>
            public const string EN = "en";

            /// <summary>中国語</summary>
            public const string ZH = "zh";

            /// <summary>韓国語</summary>
            public const string KO = "ko";

            /// <summary>フランス語</summary>
            public const string FR = "fr";

            /// <summary>ドイツ語</summary>
            public const string DE = "de";

            /// <summary>ポーランド語</summary>
            public const string PL = "pl";

            /// <summary>スペイン語</summary>
            public const string ES = "es";

            /// <summary>イタリア語</summary>
            public const string IT = "it";

        }

        /// <summary>
        /// 光幕に関する定数値を宣言したクラス。
        /// </summary>
        public struct TLightCurtain
        {
            /// <summary>チャンネル最大数</summary>
            public const int MAX_CH = 5;

            /// <summary>
            /// 光軸最大数
            /// </summary>
            public const int MAX_KOJIKUSU = 256;

            /// <summary>
            /// 機種コードの長さ
            /// </summary>
            public const int KISYU_CODE_LENGTH = 6;

            /// <summary>
            /// 光軸間隔区分　標準仕様
            /// </summary>
            public const string HYOJUN_SIYOU = "00";

            /// <summary>
            /// 第１光軸までの距離
            /// </summary>
            public enum FirstAxisDistance
            {
                /// <summary>指</summary>
                Finger = 5,
                /// <summary>手</summary>
                Hand = 10,
                /// <summary>腕</summary>
                Arm = 20
            }
            /// <summary>
            /// 最小判別サイズ
            /// </summary>
            public enum MinSize
            {
                /// <summary>指</summary>
                Finger = 14,
                /// <summary>手</summary>
                Hand = 25,
                /// <summary>腕</summary>
                Arm = 45
            }
            /// <summary>
            /// ON and OFF are numbered the opposite way from TStruct.AuxStatus, where Off is 0 and
            /// On is 1. A raw number cast from one of these enums to the other therefore flips its
            /// meaning.
            /// </summary>
            public enum OSSDState
            {
                /// <summary>
                /// Zero, so default(OSSDState) reads as ON rather than OFF.
                /// </summary>
                ON = 0,
                /// <summary>
                /// The trailing comma after the last member is allowed in C# and adds no member.
                /// </summary>
                OFF = 1,
            }


            /// <summary>
            /// 光軸ピッチ
            /// </summary>
            public enum PitchSize
            {
                /// <summary>指</summary>
                Finger = 10,
                /// <summary>手</summary>
                Hand = 20,
                /// <summary>腕</summary>
                Arm = 40
            }
        }

        /// <summary>
        /// モード値定数宣言体.
        /// </summary>
        public struct TMode
        {
            /// <summary>通常モード</summary>
            public const string NORMAL = "normal";

            /// <summary>開発者モード</summary>
            public const string DEVELOPER = "developer";

        }

        /// <summary>
        /// 我々が使用する形式で外部出力できるファイル内の定数、構造体をスコープする構造体
        /// </summary>
        public struct TOutputFile
        {
            /// <summary>ROW-LINE</summary>
            public const string ROWLINE = "-";

            /// <summary>改行文字列</summary>
            public const string NEWLINE = "\r\n";

            /// <summary>字下げ文字列</summary>
            public const string INDENT = " ";

            /// <summary>
            /// 我々が使用する形式で外部出力できる文書「ＬＣ動作モニタ」内の定数、構造体をスコープする構造体
            /// </summary>
            public struct TPage4001
            {
                /// <summary>罫線内挿数</summary>
                public const int SPAN = 65;
            }
            /// <summary>
            /// 我々が使用する形式で外部出力できる文書「インタフェースモジュール　情報」内の定数、構造体をスコープする構造体
            /// </summary>
            public struct TPage4002
            {
                /// <summary>罫線内挿数</summary>
                public const int SPAN1 = 15;

                /// <summary>罫線内挿数</summary>
                public const int SPAN2 = 15;

                /// <summary>罫線内挿数</summary>
                public const int SPAN3 = 20;

                /// <summary>罫線内挿数</summary>
                public const int SPAN4 = 50;

                /// <summary>罫線内挿数</summary>
                public const int SPAN_123 = 50;

                /// <summary>罫線内挿数</summary>
                public const int SPAN_ALL = 100;
            }
        }

        /// <summary>
        /// 設定ファイル内の定数、構造体をスコープする構造体
        /// </summary>
        public struct TSettingDataXML
        {
            /// <summary>
            /// ブランキング設定
            /// </summary>
            public struct TBlanking
            {
                /// <summary>
                /// ブランキング（浮動領域）数
                /// </summary>
                public const int MAX_FLOATING_AREA = 1;

                /// <summary>
                /// ブランキング設定 - 光軸遮断領域解除
                /// </summary>
                public enum BeamBothEnds
                {
                    /// <summary>
                    /// Zero means Valid, so a BeamBothEnds value that was never assigned is Valid.
                    /// TInitialValue.Blanking.beamBothEnds is also 0.
                    /// </summary>
                    Valid = 0,
                    /// <summary>
                    /// Only 0 and 1 are named. Any other stored number can still be cast to this
                    /// enum, but Enum.IsDefined returns false for it.
                    /// </summary>
                    Invalid = 1
                }
            }

            /// <summary>
            /// ヘッダ情報（全設定ファイルに対して常に固定値とする）
            /// </summary>
            public struct THeader
            {
                /// <summary>
                /// FILE_CHAR
                /// </summary>
                public const string FILE_CHAR = "SF4D";
            }

            /// <summary>
            /// 表示灯設定
            /// </summary>
            public struct TLampSetting
            {
                /// <summary>
                /// 表示灯-色種
                /// </summary>
                public enum Color
                {
                    //値が0の時：_FidInvalid(none)
                    NonColor = 0,
                    //値が1の時：赤
                    Red = 1,
                    //値が2の時：青
                    Blue = 2,
                    //値が3の時：緑
                    Green = 3,
                    //値が4の時：紫
                    Purple = 4,
                    //値が5の時：水色
                    Aqua = 5,
                    //値が6の時：橙色
                    Orange = 6,
                    //値が7の時：白
                    White = 7,
                }

                //-----------点灯（点滅）条件（灯種類）　仕様-----------

                /// <summary>
                /// 表示灯-点灯条件
                /// </summary>
                public enum Light
                {
                    //値が0の時：_FidInvalid
                    Invalid = 0,
                    //値が1の時：点灯
                    Lighting = 1,
                    //値が2の時：点滅
                    Flashing = 2,
                }

                /// <summary>
                /// 表示灯-状態
                /// </summary>
                public enum State
                {
                    /// <summary>
                    /// 無い
                    /// </summary>
                    None = 0,

                    /// <summary>
                    /// 表示灯1入力
                    /// </summary>
                    LampInput1 = 1,
                    /// <summary>
                    /// 表示灯2入力
                    /// </summary>
                    LampInput2 = 2,

                    /// <summary>
                    /// OSSD-ON
                    /// </summary>
                    OssdOn = 3,
                    /// <summary>
                    /// OSSD-OFF
                    /// </summary>
                    OssdOff = 4,
                    /// <summary>
                    /// ミューティング入力
                    /// </summary>
                    Muting = 5,
                    /// <summary>
                    /// オーバーライド入力
                    /// </summary>
                    Override = 6,
                    /// <summary>
                    /// リセット入力
                    /// </summary>
                    TestInput = 7,

                    /// <summary>
                    /// インターロック
                    /// </summary>
                    InterLock = 8,
                    /// <summary>
                    /// 入頭表示
                    /// </summary>
                    TopOpticalAxis = 9,
                    /// <summary>
                    /// 入尾表示
                    /// </summary>
                    BottomOpticalAxis = 10,
                    /// <summary>
                    /// 全断表示
                    /// </summary>
                    AllIncident = 11,
                    ///<summary>
                    ///ロックアウト
                    /// </summary>
                    LockOut = 15
                }
            }
            /// <summary>
            /// Nested struct used only as a scope for the muting constant below. It carries no
            /// data.
            /// </summary>
            public struct TMuting
            {
                /// <summary>
                /// 65535 is UInt16.MaxValue, the largest number a 16-bit field can hold.
                /// TInitialValue.MUTING_MAX_TIME and Struct0x22.KeizokuTime, both 7200, lie well
                /// below it.
                /// </summary>
                public const UInt16 MAXIM_TIME_INFINITY = 65535;
            }
        }

        /// <summary>
        /// 出荷時設定
        /// </summary>
        public struct TShipmentSetting
        {
            //ミューティングチャート設定

            /// <summary>
            /// ipmit-3
            /// </summary>
            public enum Struct0x14
            {
                /// <summary>
                /// Several members share numbers. The value 1 belongs to Input1Status_Toko,
                /// Input4Status_Juko, InitializeStatus and CableStatus, and 0 to six inputs.
                /// Enum.ToString and Enum.GetName therefore cannot tell these members apart and may
                /// return any of the matching names. Read the members only through an int cast.
                /// </summary>
                Input1Status_Toko = 1,
                Input2Status_Toko = 8,
                Input3Status_Toko = 5,
                Input4Status_Toko = 9,
                Input5Status_Toko = 7,
                Input6Status_Toko = 10,
                /// <summary>
                /// Toko inputs 7 and 8 are 0. Zero is also default(Struct0x14), so a field of this
                /// enum type that was never assigned compares equal to these members.
                /// </summary>
                Input7Status_Toko = 0,
                Input8Status_Toko = 0,
                /// <summary>
                /// The Juko group starts here, with inputs 1 to 4 set to 2, 3, 4 and 1. Compare
                /// values member by member, not by number, because the numbers repeat across both
                /// groups.
                /// </summary>
                Input1Status_Juko = 2,
                Input2Status_Juko = 3,
                Input3Status_Juko = 4,
                Input4Status_Juko = 1,
                /// <summary>
                /// Juko inputs 5 to 8 are 0, the same as Toko inputs 7 and 8.
                /// </summary>
                Input5Status_Juko = 0,
                Input6Status_Juko = 0,
                Input7Status_Juko = 0,
                Input8Status_Juko = 0,
                /// <summary>
                /// Same number, 1, as TStruct.InitializeStatus.Initialize.
                /// </summary>
                InitializeStatus = 1,
                /// <summary>
                /// Also 1, like InitializeStatus and Input1Status_Toko. A switch over this enum
                /// cannot give these members separate case labels, because C# rejects duplicate
                /// case values.
                /// </summary>
                CableStatus = 1
            }

            /// <summary>
            /// ipmit-2
            /// </summary>
            public enum Struct0x15
            {
                /// <summary>
                /// The only member. It holds 0, which is also the enum's default value.
                /// </summary>
                HojoSet = 0
            }

            /// <summary>
            /// ipmit-1
            /// </summary>
            public enum Struct0x21
            {
                /// <summary>コピー保護設定-光軸間隔（最大）</summary>
                KojikuMax = 0x00,

                /// <summary>コピー保護設定-光軸間隔（最小）</summary>
                KojikuMin = 0x00,

                /// <summary>コピー保護設定-光軸間隔（指定）</summary>
                Edge = 0x00,

                /// <summary>コピー保護設定-連（連続する光軸数）</summary>
                RenFuren = 0x00
            }

            /// <summary>
            /// ipmit-2
            /// </summary>
            public enum Struct0x22
            {
                /// <summary>ミューティング情報-条件</summary>
                JokenChien = 0x00,

                /// <summary>ミューティング情報-条件EDM</summary>
                JokenInput = 0x00,

                /// <summary>ミューティング機能-継続可能時間設定</summary>
                KeizokuTime = 7200,

                /// <summary>ミューティング機能-回避遅延時間設定</summary>
                KaijoChienTime = 4,

                /// <summary>インプットユニット情報-入時間最小/初期値</summary>
                InputJisaMin = (int)ConstUtil.TInitialValue.MUTING_INPUT_TIME_MIN,

                /// <summary>インプットユニット情報-入時間最大/初期値</summary>
                InputJisaMax = (int)ConstUtil.TInitialValue.MUTING_INPUT_TIME_MAX,

                /// <summary>ミューティング設定-モード</summary>
                MutingMode = 0x00
            }

            /// <summary>
            /// ipmit-3
            /// </summary>
            public enum Struct0x23
            {
                /// <summary>設定履歴 - 設定履歴数</summary>
                SettingHistory = 0x01,

                /// <summary>設定履歴 - 履歴保持時間</summary>
                KeizokuTime = 60
            }

            /// <summary>
            /// ipmit-4
            /// </summary>
            public enum Struct0x24
            {
                /// <summary>インターロック情報-条件</summary>
                InterLockJoken = 0x00,

                /// <summary>インターロック情報-セット</summary>
                InterLockSet = 0x03
            }

            /// <summary>
            /// ipmit-5
            /// </summary>
            public enum Struct0x25
            {
                /// <summary>外部機器モニタ</summary>
                DeviceSet = 0x01,

                /// <summary>外部機器モニタ時間</summary>
                DeviceSetTime = 30
            }

            /// <summary>
            /// ipmit-6
            /// </summary>
            public enum Struct0x26
            {
                /// <summary>表示灯（表示灯１）-赤-点灯</summary>
                Hyojito1RedLighting = 0x02,

                /// <summary>表示灯（表示灯１）-赤-点滅</summary>
                Hyojito1RedFlashing = 0x00,

                /// <summary>表示灯（表示灯１）-青-点灯</summary>
                Hyojito1BlueLighting = 0x00,

                /// <summary>表示灯（表示灯１）-青-点滅</summary>
                Hyojito1BlueFlashing = 0x00,

                /// <summary>表示灯（表示灯１）-緑-点灯</summary>
                Hyojito1GreenLighting = 0x01,

                /// <summary>表示灯（表示灯１）-緑-点滅</summary>
                Hyojito1GreenFlashing = 0x00,

                /// <summary>表示灯（表示灯１）-紫-点灯</summary>
                Hyojito1PurpleLighting = 0x00,

                /// <summary>表示灯（表示灯１）-紫-点滅</summary>
                Hyojito1PurpleFlashing = 0x00,

                /// <summary>表示灯（表示灯１）-水-点灯</summary>
                Hyojito1AquaLighting = 0x00,

                /// <summary>表示灯（表示灯１）-水-点滅</summary>
                Hyojito1AquaFlashing = 0x00,

                /// <summary>表示灯（表示灯１）-橙-点灯</summary>
                Hyojito1OrangeLighting = 0x00,

                /// <summary>表示灯（表示灯１）-橙-点滅</summary>
                Hyojito1OrangeFlashing = 0x00,

                /// <summary>表示灯（表示灯１）-白-点灯</summary>
                Hyojito1WhiteLighting = 0x00,

                /// <summary>表示灯（表示灯１）-白-点滅</summary>
                Hyojito1WhiteFlashing = 0x00,

                /// <summary>表示灯（表示灯２）-赤-点灯</summary>
                Hyojito2RedLighting = 0x02,

                /// <summary>表示灯（表示灯２）-赤-点滅</summary>
                Hyojito2RedFlashing = 0x00,

                /// <summary>表示灯（表示灯２）-青-点灯</summary>
                Hyojito2BlueLighting = 0x00,

                /// <summary>表示灯（表示灯２）-青-点滅</summary>
                Hyojito2BlueFlashing = 0x00,

                /// <summary>表示灯（表示灯２）-緑-点灯</summary>
                Hyojito2GreenLighting = 0x01,

                /// <summary>表示灯（表示灯２）-緑-点滅</summary>
                Hyojito2GreenFlashing = 0x00,

                /// <summary>表示灯（表示灯２）-紫-点灯</summary>
                Hyojito2PurpleLighting = 0x00,

                /// <summary>表示灯（表示灯２）-紫-点滅</summary>
                Hyojito2PurpleFlashing = 0x00,

                /// <summary>表示灯（表示灯２）-水-点灯</summary>
                Hyojito2AquaLighting = 0x00,

                /// <summary>表示灯（表示灯２）-水-点滅</summary>
                Hyojito2AquaFlashing = 0x00,

                /// <summary>表示灯（表示灯２）-橙-点灯</summary>
                Hyojito2OrangeLighting = 0x00,

                /// <summary>表示灯（表示灯２）-橙-点滅</summary>
                Hyojito2OrangeFlashing = 0x00,

                /// <summary>表示灯（表示灯２）-白-点灯</summary>
                Hyojito2WhiteLighting = 0x00,

                /// <summary>表示灯（表示灯２）-白-点滅</summary>
                Hyojito2WhiteFlashing = 0x00,
            }
            //ミューティングチャート情報
            /// <summary>
            /// チャネルデータ設定（0x12番）定数、構造体をスコープする構造体
            /// </summary>
            public struct TStruct0x12
            {
                /// <summary>
                /// Four digit characters, so it passes StringUtil.IsFormat with FormatType.Num and
                /// a length of 4.
                /// </summary>
                public const string PROTECTCODE = "0000";
            }

            /// <summary>
            /// プロテクトモード（保護モード）設定（0x13番）の初期値
            /// </summary>
            public const TStruct.ProtectModes STRUCT_0X13_PROTECT_MODE = TStruct.ProtectModes.UnLock;

            /// <summary>
            /// 出力極性設定（0x18番）の初期値
            /// </summary>
            public const CableSetting.OutputPolaritySet KYOKUSEI_SET = CableSetting.OutputPolaritySet.CableSelect;//ケーブル選択（ケーブルにより有効，無効の一意が確定）

            /// <summary>
            /// 断線・短絡診断設定（0x1A番）の初期値
            /// </summary>
            public const MutingInfo.BreakWireDetections SINDAN_SET = MutingInfo.BreakWireDetections.Disable;//無効
        }

        /// <summary>
        /// 共通定数宣言体
        /// 共通構造体0x01－0x1Fの定数、構造体をスコープする構造体
        /// </summary>
        public struct TStruct
        {
            /// <summary>
            ///OSSD
            /// </summary>
            public enum AuxStatus
            {
                /// <summary>
                /// Off and On are 0 and 1. The enum's underlying type is int, not byte.
                /// </summary>
                Off = 0x00,
                /// <summary>
                /// Compare with On itself rather than testing for non-zero, because Free is also
                /// non-zero.
                /// </summary>
                On = 0x01,
                /// <summary>
                /// 0xFF is 255, the largest value one byte can hold. It is neither Off nor On.
                /// </summary>
                Free = 0xFF
            }

            //光線式安全装置

            /// <summary>
            /// 接続状態
            /// </summary>
            public enum ConStatus
            {
                /// <summary>無接続</summary>
                NoConnection = 0x00,

                /// <summary>上下光光線式安全装置</summary>
                Hikari_Toko = 0x01,

                /// <summary>上下光光線式安全装置</summary>
                Hikari_Juko = 0x02,

                /// <summary>送信機</summary>
                SenDoki = 0x03
            }

            //リセット検出
            /// <summary>
            /// 外部入力ステータス
            /// </summary>
            public enum ExternalInputStatus
            {
                /// <summary>
                /// None is 0 and therefore the enum's default. The codes run from 0x00 to 0x0A.
                /// </summary>
                None = 0x00,
                /// <summary>
                /// 0x01 to 0x05 follow one another without gaps.
                /// </summary>
                OutputPolaritySelectInput = 0x01,
                ExternalDeviceMonitor = 0x02,
                MutingAInput = 0x03,
                MutingBInput = 0x04,
                OverWriteInput = 0x05,
                /// <summary>
                /// No member is defined for 0x06. A 6 cast to this enum has no name, and
                /// Enum.IsDefined returns false for it.
                /// </summary>
                BigLamp1Input = 0x07,
                BigLamp2Input = 0x08,
                /// <summary>
                /// 0x09 is 9, the same number as TCableSettingXml.FunctionCode.InterLock.
                /// </summary>
                InterLockSetInput = 0x09,
                /// <summary>
                /// 0x0A is 10, the highest code in this enum.
                /// </summary>
                TestResetInput = 0x0A
            }

            /// <summary>
            /// 外部断線検出情報ログ
            /// </summary>
            public enum History
            {
                //5世代前
                Before5 = 0x00,
                //4世代前
                Before4 = 0x01,
                //3世代前
                Before3 = 0x02,
                //2世代前
                Before2 = 0x03,
                //1世代前
                Before1 = 0x04
            }

            /// <summary>
            /// 起動処理ステータス
            /// </summary>
            public enum InitializeStatus
            {
                /// <summary>
                /// Zero, so a field of this enum that was never assigned reads as Normal.
                /// </summary>
                Normal = 0x00,
                /// <summary>
                /// The shipment value Struct0x14.InitializeStatus holds the same number, 1.
                /// </summary>
                Initialize = 0x01
            }

            /// <summary>
            /// インターロック情報-条件
            /// </summary>
            public enum InterLockJoken
            {
                /// <summary>
                /// Zero and therefore the enum's default. TInitialValue.INTERLOCK_JOKEN and the
                /// shipment value Struct0x24.InterLockJoken, 0x00, both equal it.
                /// </summary>
                StartRestart = 0,
                Start = 1,
                Restart = 2,
                /// <summary>
                /// The numbers 0 to 3 are all named here. Any other stored number falls outside
                /// this enum.
                /// </summary>
                InValid = 3
            }

            /// <summary>
            /// インターロック情報-セット
            /// </summary>
            public enum InterLockSet
            {
                /// <summary>
                /// Zero and therefore the enum's default value.
                /// </summary>
                Auto = 0,
                /// <summary>
                /// No member has the value 2. The next member, CableSelect, is 3, which is also
                /// what TInitialValue.INTERLOCK_SET and the shipment value Struct0x24.InterLockSet
                /// hold.
                /// </summary>
                Manual = 1,
                /// <summary>
                /// ケーブル選択
                /// </summary>
                CableSelect = 3
            }

            /// <summary>
            /// ミューティング情報-条件
            /// </summary>
            public enum JokenInput
            {
                /// <summary>NONO</summary>
                NONO = 0x00,

                /// <summary>A接点_NONO</summary>
                NONO_A = 0x01,

                /// <summary>B接点_NONO</summary>
                NONO_B = 0x02,

                /// <summary>NONC</summary>
                NONC = 0x04,

                /// <summary>A接点_NONC</summary>
                NONC_A = 0x05,

                /// <summary>B接点_NONC</summary>
                NONC_B = 0x06
            }

            //設定データXML
            /// <summary>
            /// ロックアウト発生要因
            /// </summary>
            public enum LockOutCode
            {
                /// <summary>非ロックアウト</summary>
                Normal = 0xFF
            };

            /// <summary>
            /// プロテクトモード（保護モード）設定の保護
            /// </summary>
            public enum ProtectModes
            {
                /// <summary>解除</summary>
                UnLock = 0,

                /// <summary>保護</summary>
                Lock = 1
            }

            /// <summary>
            /// ピッチの種類を定義したクラス。
            /// </summary>
            public struct TPitchType
            {
                /// <summary>指向け</summary>
                public const string FINGER = "F";
                /// <summary>手首向け</summary>
                public const string HAND = "H";
                /// <summary>腕向け</summary>
                public const string ARM = "A";
            }

            /// <summary>
            /// ターゲットブロック（選択ブロック）.
            /// </summary>
            public enum TargetBlock : Byte
            {
                /// <summary>ブロックA</summary>
                BlockA = 0,
                /// <summary>ブロックB</summary>
                BlockB = 1,
                /// <summary>全ブロック</summary>
                AllBlock = 0xff
            };
        }
    }
}
