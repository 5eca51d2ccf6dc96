/*
 * Holds the muting configuration: break-wire detection and override switches, an override time,
 * and a list of MutingSetting entries. EmptyAreaAvailable scans the entries for one whose chosen
 * input order has no areas. Equals compares the scalar settings, that flag, and then each entry in
 * list order through MutingSetting's operators. The == and != operators handle nulls and otherwise
 * defer to Equals.
 */
using System;
using System.Xml.Serialization;
using Common.Util;
using System.Collections.Generic;

namespace Common.Xml.LightCurtain
{
    /// <summary>
    /// ミューティング情報
    /// </summary>
    [Serializable()]
    public class MutingInfo
    {

        /// <summary>
        /// 断線検出の設定
        /// </summary>
        public enum BreakWireDetections
        {
            Disable = 0,
            Enable = 1,
        }

        /// <summary>
        /// オーバーライドの設定
        /// </summary>
        public enum OverrideSettings
        {
            Disabled = 0,
            Enabled = 1,
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MutingInfo()
        {
            // Defaults are break-wire detection off, override on with time 60, and an empty
            // settings list, for which EmptyAreaAvailable is false.
            BreakWireDetection = BreakWireDetections.Disable;
            OverrideSetting = OverrideSettings.Enabled;
            OverrideTime = 60;
            Settings = new List<MutingSetting>();
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="breakWireDetection"></param>
        /// <param name="overrideSetting"></param>
        /// <param name="overrideTime"></param>
        /// <param name="settings"></param>
        public MutingInfo(BreakWireDetections breakWireDetection, OverrideSettings overrideSetting, double overrideTime, List<MutingSetting> settings)
        {
            BreakWireDetection = breakWireDetection;
            OverrideSetting = overrideSetting;
            OverrideTime = overrideTime;
            // The list is kept by reference, not copied. EmptyAreaAvailable and Equals iterate it,
            // so it must not be null.
            Settings = settings;
        }




        /// <summary>
        /// 断線検出の設定
        /// </summary>
        public BreakWireDetections BreakWireDetection { get; set; }

        /// <summary>
        /// オーバーライドの設定
        /// </summary>
        public OverrideSettings OverrideSetting { get; set; }

        /// <summary>
        /// オーバーライド時間
        /// </summary>
        public double OverrideTime { get; set; }

        /// <summary>
        /// 詳細設定
        /// </summary>
        public List<MutingSetting> Settings{get;set;}

        /// <summary>
        /// エリアデータが無いのはチェックNGほしい
        /// </summary>
        public bool EmptyAreaAvailable
        {
            get
            {
                // Only the area list matching each entry's input order is checked, and entries
                // with InputOrder Both are not checked at all. For example, an AtoB entry with no
                // AreaAtoB areas returns true even if its AreaBtoA is filled, while a Both entry
                // with two empty lists does not.
                foreach (MutingSetting s in this.Settings)
                {
                    if (s.InputOrder == MutingSetting.InputOrders.AtoB && s.AreaAtoB.Count == 0) return true;
                    if (s.InputOrder == MutingSetting.InputOrders.BtoA && s.AreaBtoA.Count == 0) return true;
                }

                return false;
            }
        }

        /// <summary>
        /// ディープコピー
        /// </summary>
        /// <returns></returns>
        public MutingInfo Copy()
        {
            return XmlUtil.DeepCopy<MutingInfo>(this);
        }

        /// <summary>
        /// 比較
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if ((obj == null) || (this.GetType() != obj.GetType()))
            {
                return false;
            }

            MutingInfo compairClass = (MutingInfo)obj;

            // Any difference in the scalar settings or in the empty-area flag ends the comparison
            // before the settings lists are walked. The flag is recomputed here by scanning each
            // side's Settings.
            if ((this.BreakWireDetection != compairClass.BreakWireDetection) ||
                (this.OverrideSetting != compairClass.OverrideSetting) ||
                (this.OverrideTime != compairClass.OverrideTime) ||
                (this.EmptyAreaAvailable != compairClass.EmptyAreaAvailable))
            {
                return false;
            }
            else
            {
                if (Settings.Count == compairClass.Settings.Count)
                {
                    for (int i = 0; i < Settings.Count; i++)
                    {
                        // Entries are compared at the same index through MutingSetting's !=
                        // operator, so order matters and each pair is judged by
                        // MutingSetting.Equals.
                        if (Settings[i] != compairClass.Settings[i])
                        {
                            return false;
                        }
                    }

                }
                else
                {
                    return false;
                }

            }


            return true;
        }

        /// <summary>
        /// 警告対応
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// オペレータ
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator ==(MutingInfo left, object right)
        {
            // Casting left to object keeps these checks from calling this operator again. Both
            // null count as equal and exactly one null as unequal.
            if ((object)left == null || right == null)
            {
                // 両方nullなら、とりあえず等しいってことで
                if ((object)left == right)
                {
                    return true;
                }
                return false;
            }

            return left.Equals(right);
        }

        /// <summary>
        /// インバータオペレータ
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator !=(MutingInfo left, object right)
        {
            return !(left == right);
        }

    }

}
