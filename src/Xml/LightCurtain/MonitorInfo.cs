using System;

using System.Xml.Serialization;

using Common.Util;

namespace Common.Xml.LightCurtain
{

    /// <summary>
    /// 監視情報
    /// </summary>
    [Serializable()]
    public class MonitorInfo
    {
        /// <summary>
        /// 下限
        /// </summary>
        private enum LowerLimit
        {
            /// <summary>
            /// Lowest LagAllow that CheckSettingData lets through.
            /// </summary>
            LagAllow = 10,
        }

        /// <summary>
        /// 上限
        /// </summary>
        private enum UpperLimit
        {
            /// <summary>
            /// Highest LagAllow that CheckSettingData lets through.
            /// </summary>
            LagAllow = 60,
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MonitorInfo()
        {
            // The default lag of 30 lies inside the 10 to 60 range accepted by CheckSettingData.
            EdmSetting = EdmSettings.Enable;
            LagAllow = 30;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="setting"></param>
        /// <param name="lagAllow"></param>
        public MonitorInfo(EdmSettings setting, double lagAllow)
        {
            EdmSetting = setting;
            // Stored without a range check. Call CheckSettingData to clamp the value.
            LagAllow = lagAllow;
        }

        public enum EdmSettings
        {
            Disable = 0,
            Enable,
        }


        /// <summary>
        /// EDM設定
        /// </summary>
        public EdmSettings EdmSetting { get; set; }



        /// <summary>
        /// 遅れ許容時間
        /// </summary>
        public double LagAllow { get; set; }







        /// <summary>
        /// 遅れ許容時間の範囲をチェック
        /// </summary>
        /// <param name="lagAllow"></param>
        /// <returns></returns>
        public static bool CheckSettingData(ref int lagAllow)
        {
            // Clamps lagAllow into 10 to 60 in place and returns false when it was out of range.
            // For example, 75 becomes 60 and 5 becomes 10, both returning false, and 30 is left
            // unchanged and returns true.
            if (lagAllow > (int)UpperLimit.LagAllow)
            {
                lagAllow = (int)UpperLimit.LagAllow;
                return false;
            }
            else if (lagAllow < (int)LowerLimit.LagAllow)
            {
                lagAllow = (int)LowerLimit.LagAllow;
                return false;
            }

            return true;
        }



        /// <summary>
        /// ディープコピー
        /// </summary>
        /// <returns></returns>
        public MonitorInfo Copy()
        {
            return XmlUtil.DeepCopy<MonitorInfo>(this);
        }


        public override bool Equals(object obj)
        {
            if ((obj == null) || (this.GetType() != obj.GetType()))
            {
                return false;
            }

            MonitorInfo compairClass = (MonitorInfo)obj;

            // LagAllow is a double compared exactly, so values that differ only by rounding count
            // as different.
            return EdmSetting == compairClass.EdmSetting && LagAllow == compairClass.LagAllow;
        }

        /// <summary>
        /// 警告回避用
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // The hash comes from object identity, not from the values Equals compares.
            return base.GetHashCode();
        }

        /// <summary>
        /// オペレーター
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator ==(MonitorInfo left, object right)
        {
            // Casting to object keeps this null check from calling this operator again. Two nulls
            // are equal; exactly one null is unequal.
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
        /// インバーター
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator !=(MonitorInfo left, object right)
        {
            return !(left == right);
        }
    }

}
