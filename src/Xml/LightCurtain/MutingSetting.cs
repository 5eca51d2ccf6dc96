/*
 * Describes one muting configuration: mode, input timing limits, maximum muting time, exit-only
 * time, input order, sensor type, a beam count and two lists of muting areas for the A-to-B and
 * B-to-A directions. Areas are 1-based axis ranges, turned into per-axis flag arrays of
 * MAX_KOJIKUSU entries by the GetByteData methods. Assigning BeamCount or either area list turns
 * the areas into flags, cuts them to the first BeamCount axes and rebuilds the list through
 * MutingArea.GetAreaData. GetMutingAreaAtoB and GetMutingAreaBtoA return a window of flags as
 * booleans.
 */
using System;

using System.Xml.Serialization;
using System.Collections.Generic;

using Common.Util;

namespace Common.Xml.LightCurtain
{

    /// <summary>
    /// ミューティング詳細情報
    /// </summary>
    [Serializable()]
    public class MutingSetting
    {

        /// <summary>
        /// ミューティングモード
        /// 
        /// 0=平行、1=交差、2=上、3=取り扱い、4=退出時のみ
        /// </summary>
        public enum MutingModes
        {
            Heiko = 0,
            Cross,
            Up,
            Handling,
            Leave,
        }

        /// <summary>
        /// 解除専用時間設定
        /// </summary>
        public enum ExitOnlySettings
        {
            InValid,
            Valid,
        }

        /// <summary>
        /// 入力順番の設定
        /// 
        /// </summary>
        public enum InputOrders
        {
            /// <summary>
            /// Both means MutingInfo.EmptyAreaAvailable checks neither direction-specific area list
            /// for this entry.
            /// </summary>
            Both = 0,
            AtoB,
            BtoA,
        }

        /// <summary>
        /// センサー種別の設定
        /// 
        /// </summary>
        public enum SensorTypes
        {
            NONO = 0,
            NONC,
        }

        /// <summary>
        /// 入力値の設定
        /// 
        /// </summary>
        public enum CommonIndividuals
        {
            Commom = 0,
            Individual,
        }




        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MutingSetting()
        {
            // The default writes the backing fields directly, so no trimming runs here. BeamCount
            // starts at 1 and both area lists start empty.
            MutingMode = MutingModes.Heiko;
            MutingInputTimeMin = ConstUtil.TInitialValue.MUTING_INPUT_TIME_MIN;
            MutingInputTimeMax = ConstUtil.TInitialValue.MUTING_INPUT_TIME_MAX;
            MutingMaxTime = ConstUtil.TInitialValue.MUTING_MAX_TIME;
            ExitOnlyTime = ConstUtil.TInitialValue.EXIT_ONLY_TIME;
            InputOrder = InputOrders.Both;
            SensorType = SensorTypes.NONO;
            CommonIndividual = CommonIndividuals.Individual;
            beamAxisValue = 1;
            areaAtoBValue = new List<MutingArea>();
            areaBtoAValue = new List<MutingArea>();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="timeMarginMin"></param>
        /// <param name="timeMarginMax"></param>
        /// <param name="maximTime"></param>
        /// <param name="exitOnlyTime"></param>
        /// <param name="inputOrder"></param>
        /// <param name="outputSetting"></param>
        /// <param name="beamAxis"></param>
        /// <param name="listAtoB"></param>
        /// <param name="listBtoA"></param>
        public MutingSetting(MutingModes mode, double timeMarginMin, double timeMarginMax, ushort maximTime, double exitOnlyTime, InputOrders inputOrder, SensorTypes outputSetting, int beamAxis, List<MutingArea> listAtoB, List<MutingArea> listBtoA)
        {
            MutingMode = mode;
            MutingInputTimeMin = timeMarginMin;
            MutingInputTimeMax = timeMarginMax;
            MutingMaxTime = maximTime;
            ExitOnlyTime = exitOnlyTime;
            InputOrder = inputOrder;
            SensorType = outputSetting;
            // CommonIndividual is set to Individual whatever the arguments, as there is no
            // parameter for it. The beam count and lists go straight into the backing fields, so
            // areas reaching past beamAxis are kept as given until a setter runs.
            CommonIndividual = CommonIndividuals.Individual;
            beamAxisValue = beamAxis;
            areaAtoBValue = listAtoB;
            areaBtoAValue = listBtoA;

        }

        /// <summary>
        /// モード設定
        /// </summary>
        public MutingModes MutingMode { get; set; }

        /// <summary>
        /// 最小入出力時間
        /// </summary>
        public double MutingInputTimeMin { get; set; }

        /// <summary>
        /// 最大入出力時間
        /// </summary>
        public double MutingInputTimeMax { get; set; }

        /// <summary>
        /// ミューティング時間
        /// </summary>
        public ushort MutingMaxTime { get; set; }

        /// <summary>
        /// 解除専用時間有効無効
        /// ミューティングモードが退出時のみのときに有効
        /// </summary>
        public ExitOnlySettings ExitOnlySetting 
        {
            get
            {
                // Derived only from MutingMode and has no setter: Valid for Leave, and InValid for
                // every other mode.
                if (MutingMode == MutingModes.Leave) 
                {
                    return ExitOnlySettings.Valid;
                }
                else
                {
                    return ExitOnlySettings.InValid;
                }
            }
         }
        
        /// <summary>
        /// 解除専用時間
        /// ミューティングモードが退出時のみの時入力する
        /// </summary>
        public double ExitOnlyTime { get; set; }

        /// <summary>
        /// 入力順序
        /// </summary>
        public InputOrders InputOrder { get; set; }

        /// <summary>
        /// センサー出力設定
        /// </summary>
        public SensorTypes SensorType { get; set; }

        /// <summary>
        /// 入力設定
        /// </summary>
        public CommonIndividuals CommonIndividual { get; set; }

        /// <summary>
        /// ビーム本数
        /// </summary>
        private int beamAxisValue;
        /// <summary>
        /// Order matters for callers. Setting BeamCount trims both area lists, and setting an area
        /// list trims it against the current BeamCount. With the default BeamCount of 1, assigning
        /// AreaAtoB with an area covering axes 1 to 5 keeps only axis 1, and raising BeamCount to 5
        /// afterwards does not bring axes 2 to 5 back, so set BeamCount before the areas.
        /// </summary>
        public int BeamCount
        {
            get
            {
                return beamAxisValue;
            }
            set
            {
                // The field is stored before the rebuilds because they size their copy from
                // BeamCount. Both area fields must be non-null at this point, since each rebuild
                // iterates its list.
                beamAxisValue = value;
                //化け対応
                DestructionAreaData_AtoB();
                DestructionAreaData_BtoA();
            }
        }

        /// <summary>
        /// A->Bエリア判定
        /// </summary>
        private List<MutingArea> areaAtoBValue;
        public List<MutingArea> AreaAtoB
        {
            get
            {
                return areaAtoBValue;
            }
            set
            {
                // After this setter the field holds the list returned by MutingArea.GetAreaData,
                // not the assigned one, so the caller's list is not the one kept. Assigning null
                // fails in the rebuild, which iterates the field. Adding to the list returned by
                // the getter does not trigger a rebuild.
                areaAtoBValue = value;
                //化け対応
                DestructionAreaData_AtoB();
            }
        }

        /// <summary>
        /// B->Aエリア判定
        /// </summary>
        private List<MutingArea> areaBtoAValue;
        public List<MutingArea> AreaBtoA
        {
            get
            {
                return areaBtoAValue;
            }
            set
            {
                // As with AreaAtoB, the rebuild replaces the field with GetAreaData's result built
                // from the first BeamCount axes.
                areaBtoAValue = value;
                //化け対応
                DestructionAreaData_BtoA();
            }
        }







        /// <summary>
        /// ディープコピー
        /// </summary>
        /// <returns></returns>
        public MutingSetting Copy()
        {
            return XmlUtil.DeepCopy<MutingSetting>(this);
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

            MutingSetting compairClass = (MutingSetting)obj;

            // Scalar values are compared first, doubles by exact equality. ExitOnlySetting follows
            // MutingMode, so it cannot differ once the modes are equal.
            if ((MutingMode != compairClass.MutingMode) ||
                (MutingInputTimeMin != compairClass.MutingInputTimeMin) ||
                (MutingInputTimeMax != compairClass.MutingInputTimeMax) ||
                (MutingMaxTime != compairClass.MutingMaxTime) ||
                (ExitOnlySetting != compairClass.ExitOnlySetting) ||
                (ExitOnlyTime != compairClass.ExitOnlyTime) ||
                (InputOrder != compairClass.InputOrder) ||
                (SensorType != compairClass.SensorType) ||
                (CommonIndividual != compairClass.CommonIndividual) ||
                (BeamCount != compairClass.BeamCount))
            {
                return false;
            }
            else
            {
                // Areas are compared at matching indices through MutingArea's != operator, so the
                // same areas in a different order count as unequal.
                if (AreaAtoB.Count == compairClass.AreaAtoB.Count)
                {
                    for (int i = 0; i < AreaAtoB.Count; i++)
                    {
                        if (AreaAtoB[i] != compairClass.AreaAtoB[i])
                        {
                            return false;
                        }
                    }

                }
                else
                {
                    return false;
                }

                if (AreaBtoA.Count == compairClass.AreaBtoA.Count)
                {
                    for (int i = 0; i < AreaBtoA.Count; i++)
                    {
                        if (AreaBtoA[i] != compairClass.AreaBtoA[i])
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
            // Built from values that Equals compares, so equal settings give equal hash codes.
            return MutingMode.GetHashCode() ^ BeamCount.GetHashCode();
        }

        /// <summary>
        /// オペレータ
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator ==(MutingSetting left, object right)
        {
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
        public static bool operator !=(MutingSetting left, object right)
        {
            return !(left == right);
        }

        /// <summary>
        /// 化け検出処理 
        /// ビット化けしたエリアデータをビーム本数の範囲で作り直す
        /// </summary> 
        private void DestructionAreaData_AtoB()
        {
            //A-B
            byte[] enableAreaData = this.GetByteData_AreaAtoB();
            // Only the first BeamCount flags are copied, which drops every axis beyond the beam
            // count. BeamCount must lie between 0 and MAX_KOJIKUSU: a larger value makes
            // Buffer.BlockCopy throw because the source is shorter, and a negative one fails when
            // the array is allocated. Example: BeamCount 4 with areas 2 to 3 and 4 to 6 gives
            // flags 0,1,1,1, so axes 5 and 6 are gone.
            byte[] out_valid_area = new byte[this.BeamCount];
            Buffer.BlockCopy(enableAreaData, 0, out_valid_area, 0, out_valid_area.Length);
            areaAtoBValue = MutingArea.GetAreaData(out_valid_area);
            for (int i = 0; i < areaAtoBValue.Count; i++)
            {
                // No is rewritten as 1, 2, 3 and so on in list order, matching each area's
                // position in the rebuilt list.
                areaAtoBValue[i].No = i + 1;
            }
        }

        private void DestructionAreaData_BtoA()
        {
            //B-A
            byte[] enableAreaData = this.GetByteData_AreaBtoA();
            // Same cut as the A-to-B rebuild, applied to the B-to-A areas.
            byte[] out_valid_area = new byte[this.BeamCount];
            Buffer.BlockCopy(enableAreaData, 0, out_valid_area, 0, out_valid_area.Length);
            areaBtoAValue = MutingArea.GetAreaData(out_valid_area);
            for (int i = 0; i < areaBtoAValue.Count; i++)
            {
                areaBtoAValue[i].No = i + 1;
            }

        }
        public byte[] GetByteData_AreaAtoB()
        {
            // One byte per axis, 0 for off and 1 for on, sized to MAX_KOJIKUSU regardless of
            // BeamCount so every area fits before trimming.
            byte[] data = new byte[ConstUtil.TLightCurtain.MAX_KOJIKUSU];

            // Start and End are 1-based and inclusive, so Start 3, End 5 sets indices 2, 3 and 4.
            // Overlapping areas simply set the same bytes again. Start must be at least 1 and End
            // at most MAX_KOJIKUSU or the write goes out of range; an area with End below Start
            // sets nothing.
            foreach (var area in this.areaAtoBValue)
            {
                //開始から終了でフラグを立てていく
                for (int j = area.Start - 1; j < area.End; j++)
                {
                    data[j] = 1;
                }

            }

            return data;
        }

        public byte[] GetByteData_AreaBtoA()
        {
            // Same flag layout as GetByteData_AreaAtoB, built from the B-to-A areas.
            byte[] data = new byte[ConstUtil.TLightCurtain.MAX_KOJIKUSU];

            foreach (var area in this.areaBtoAValue)
            {
                //開始から終了でフラグを立てていく
                for (int j = area.Start - 1; j < area.End; j++)
                {
                    data[j] = 1;
                }

            }

            return data;
        }

        /// <summary>
        /// Builds per-axis flags like GetByteData_AreaAtoB, but as booleans. Areas whose End
        /// exceeds BeamCount are skipped whole rather than clipped. It then returns axes startAxis
        /// to endAxis inclusive, 1-based. Example: BeamCount 8, areas 1 to 2 and 6 to 10, startAxis
        /// 1 and endAxis 4 give true, true, false, false, since the second area is skipped
        /// entirely.
        /// </summary>
        public List<bool> GetMutingAreaAtoB(int startAxis, int endAxis)
        {
            List<bool> ret = new List<bool>();
            List<bool> temp = new List<bool>();

            for (int i = 0; i < ConstUtil.TLightCurtain.MAX_KOJIKUSU; i++)
            {
                temp.Add(false);
            }

            foreach (var area in this.AreaAtoB)
            {
                if (area.End > this.BeamCount)
                    continue;

                for (int j = area.Start - 1; j < area.End; j++)
                {
                    temp[j] = true;
                }

            }

            // startAxis must be at least 1 and endAxis at most MAX_KOJIKUSU. An endAxis below
            // startAxis returns an empty list.
            for (int i=startAxis - 1; i < endAxis; i++)
            {
                ret.Add(temp[i]);
            }

            return ret;
        }

        /// <summary>
        /// Same as GetMutingAreaAtoB for the B-to-A areas. It reads the backing field, which holds
        /// the same list the AreaBtoA property returns.
        /// </summary>
        public List<bool> GetMutingAreaBtoA(int startAxis, int endAxis)
        {
            List<bool> ret = new List<bool>();
            List<bool> temp = new List<bool>();

            for (int i = 0; i < ConstUtil.TLightCurtain.MAX_KOJIKUSU; i++)
            {
                temp.Add(false);
            }

            foreach (var area in this.areaBtoAValue)
            {
                if (area.End > this.BeamCount)
                    continue;

                for (int j = area.Start - 1; j < area.End; j++)
                {
                    temp[j] = true;
                }

            }

            for (int i = startAxis - 1; i < endAxis; i++)
            {
                ret.Add(temp[i]);
            }

            return ret;
        }
    }

}
