/*
 * Holds light-curtain lamp configuration. A LampInfo carries a list of LampSetting entries, and
 * each LampSetting holds separate receiver and projector lists of LampDetail. Both classes give
 * value equality through Equals and matching == and != operators. Each == handles nulls itself and
 * otherwise defers to Equals, and LampInfo compares its entries through LampSetting's operators.
 * Copy delegates to XmlUtil.DeepCopy.
 */
using System;

using System.Xml.Serialization;

using Common.Util;
using static Common.Util.ConstUtil.TSettingDataXML;
using System.Collections.Generic;

namespace Common.Xml.LightCurtain
{

    [Serializable()]
    public class LampInfo
    {

        public LampInfo()
        {
        }


        /// <summary>
        /// Public field, initialised to an empty list so Equals can read Count on a freshly
        /// constructed instance. Equals compares it position by position, so the same settings in a
        /// different order count as unequal.
        /// </summary>
        public List<LampSetting> Settings = new List<LampSetting>();



        /// <summary>
        /// ディープコピー
        /// </summary>
        /// <returns></returns>
        public LampInfo Copy()
        {
            return XmlUtil.DeepCopy<LampInfo>(this);
        }

        /// <summary>
        /// 比較
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // GetType is compared exactly, so an instance of a derived class never equals a
            // LampInfo, even with the same settings.
            if ((obj == null) || (this.GetType() != obj.GetType()))
            {
                return false;
            }

            LampInfo compairClass = (LampInfo)obj;

            if (Settings.Count == compairClass.Settings.Count)
            {
                for (int i = 0; i < Settings.Count; i++)
                {
                    // Because the static type is LampSetting, this != resolves to LampSetting's
                    // operator, so each pair is compared with LampSetting.Equals rather than by
                    // reference.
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
        /// オペレーター
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator ==(LampInfo left, object right)
        {
            // left is cast to object so the null test and the reference comparison below use the
            // built-in reference check instead of calling this operator again, which would recurse
            // without end. Both null gives true and exactly one null gives false. Otherwise Equals
            // decides, which also requires right to have exactly the same runtime type.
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
        /// インバーターオペレーター
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator !=(LampInfo left, object right)
        {
            return !(left == right);
        }
    }


    [Serializable()]
    public class LampSetting
    {

        public LampSetting()
        {
            // The default holds two entries per side: LampInput1 lit green and LampInput2 lit red.
            // Projector and receiver get separate lists and separate LampDetail objects, so
            // changing one side leaves the other as it was.
            Projector = new List<LampDetail>();
            Projector.Add(new LampDetail((int)TLampSetting.State.LampInput1, (int)TLampSetting.Color.Green, (int)TLampSetting.Light.Lighting));
            Projector.Add(new LampDetail((int)TLampSetting.State.LampInput2, (int)TLampSetting.Color.Red, (int)TLampSetting.Light.Lighting));

            Receiver = new List<LampDetail>();
            Receiver.Add(new LampDetail((int)TLampSetting.State.LampInput1, (int)TLampSetting.Color.Green, (int)TLampSetting.Light.Lighting));
            Receiver.Add(new LampDetail((int)TLampSetting.State.LampInput2, (int)TLampSetting.Color.Red, (int)TLampSetting.Light.Lighting));
        }

        public LampSetting(List<LampDetail> receiver, List<LampDetail> projector)
        {
            // The lists are stored as given, not copied, so later changes through the caller's
            // references show up here. Equals reads Count on both, so neither may be null when
            // instances are compared.
            Receiver = receiver;
            Projector = projector;
        }



        //受光器情報
        public List<LampDetail> Receiver { get; set; }

        //投光器情報
        public List<LampDetail> Projector { get; set; }


        /// <summary>
        /// ディープコピー
        /// </summary>
        /// <returns></returns>
        public LampSetting Copy()
        {
            return XmlUtil.DeepCopy<LampSetting>(this);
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

            LampSetting compairClass = (LampSetting)obj;

            // Both counts must match before any element is compared; a mismatch on either side
            // returns false straight away.
            if (Projector.Count == compairClass.Projector.Count &&
                Receiver.Count == compairClass.Receiver.Count)
            {
                // Each list on both sides is passed through LightCurtainUtil.LampSort first, so
                // the pairs compared below are those at the same position in LampSort's output
                // rather than in stored order.
                List<LampDetail> projector = LightCurtainUtil.LampSort(Projector);
                List<LampDetail> otherProjector = LightCurtainUtil.LampSort(compairClass.Projector);

                for (int i = 0; i < projector.Count; i++)
                {
                    if (projector[i] != otherProjector[i])
                        return false;
                }

                List<LampDetail> receiver = LightCurtainUtil.LampSort(Receiver);
                List<LampDetail> otherReceiver = LightCurtainUtil.LampSort(compairClass.Receiver);

                for (int i = 0; i < receiver.Count; i++)
                {
                    if (receiver[i] != otherReceiver[i])
                        return false;
                }
            }
            else
            {
                return false;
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
        /// オペレーター
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator ==(LampSetting left, object right)
        {
            // Same null handling as LampInfo's operator: both null are equal, one null is unequal,
            // and otherwise Equals decides.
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
        /// インバーターオペレーター
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator !=(LampSetting left, object right)
        {
            return !(left == right);
        }
    }


}
