/*
 * Defines the serializable setting objects for light-curtain units: muting and blanking areas,
 * per-unit blanking settings, cable choice, unit configuration, file header, interlock and lamp
 * details. Areas are runs of 1-based beam numbers, and BlankingSetting turns its lists into
 * per-beam byte masks and back through BlankingArea.GetAreaData whenever its beam count, both-ends
 * flag or lists are set. CableInfo stores only ids and resolves names through CableSettingXml, so
 * CableSettingXml.Read must have run first. Every class offers Copy through XmlUtil.DeepCopy, and
 * all but HeaderInfo compare by value through Equals and matching == and != operators.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using Common.Util;
using Common.Xml.Cable;

namespace Common.Xml.LightCurtain
{
    #region 測定範囲チェック設定(MutingArea)クラス
    /// <summary>
    /// 測定範囲チェック設定クラス
    /// </summary>
    [Serializable]
    public class MutingArea
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ<br/>
        /// 越えレベルと下回りレベルに1を代入
        /// </summary>
        public MutingArea()
        {
            // MutingArea is a beam range from Start to End; the default instance covers only beam
            // 1 and leaves No at 0.
            Start = 1;
            End = 1;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="start">越えレベ</param>
        /// <param name="end">下回りレベ</param>
        public MutingArea(int start, int end)
        {
            Start = start;
            End = end;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 番号
        /// </summary>
        public int No { get; set; }

        /// <summary>
        /// 越えレベ
        /// </summary>
        public int Start { get; set; }

        /// <summary>
        /// 下回りレベ
        /// </summary>
        public int End { get; set; }
        #endregion

        /// <summary>
        /// 32ビットデータからフィルレベルを割り出し、リストに圧縮
        /// </summary>
        /// <param name="data">32ビットデータ</param>
        /// <returns>割り出した圧縮フィルレベルリスト</returns>
        public static List<MutingArea> GetAreaData(byte[] data)
        {
            // The array is wrapped in a new list, so the sentinel that the list overload appends
            // never reaches the caller's array.
            return GetAreaData(new List<byte>(data));
        }

        /// <summary>
        /// 32ビットデータからフィルレベルを割り出し、リストに圧縮
        /// </summary>
        /// <param name="data">32ビットデータ</param>
        /// <returns>割り出した圧縮フィルレベルリスト</returns>
        public static List<MutingArea> GetAreaData(List<byte> data)
        {
            // Finds runs of 1 bytes and returns each as a 1-based, inclusive Start..End. The
            // appended 0 closes a run that reaches the last element, and start is preset to 1
            // because a run at index 0 has no 0-to-1 edge. Example: {1,1,0,1} becomes {1,1,0,1,0};
            // the 1-to-0 edge at index 1 adds (1,2), the 0-to-1 edge at index 2 sets start to 4,
            // and the edge at index 3 adds (4,4). Bytes other than 0 and 1 make no edge. The
            // sentinel is added to the list passed in, so that list grows by one element.
            List<MutingArea> retList = new List<MutingArea>();

            // Nbeam+1のビットを追加
            data.Add(0x00);

            // 越えレベル
            int start = 1;

            // startからendと判断
            for (int count = 0; count < data.Count - 1; count++)
            {
                // Nbeam = 0でNbeam+1 = 1
                if (data[count] == 0 && data[count + 1] == 1)
                {
                    // 越えレベル代入
                    start = count + 2;
                }

                // Nbeam = 1でNbeam+1 = 0
                if (data[count] == 1 && data[count + 1] == 0)
                {
                    // 下回りレベルと共にリストに格納
                    retList.Add(new MutingArea(start, count + 1));
                }
            }
            // Empty input, or input with no 1 bytes, gives an empty list.
            return retList;
        }
        /// <summary>
        /// ディープコピー
        /// </summary>
        /// <returns>ディープコピー値</returns>
        public MutingArea Copy()
        {
            // Like every Copy here, this returns the result of XmlUtil.DeepCopy for this instance
            // rather than the instance itself.
            return XmlUtil.DeepCopy(this);
        }
        /// <summary>
        /// オブジェクト比較
        /// </summary>
        /// <param name="obj">比較対象</param>
        /// <returns>一致ならTRUE</returns>
        public override bool Equals(object obj)
        {
            // nullもしくは型が違っていたら
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            // Only Start and End are compared; No is ignored, so two areas with different numbers
            // but the same range are equal.
            MutingArea rec = (MutingArea)obj;

            // 値が合わなかったら
            if (this.Start != rec.Start ||
                this.End != rec.End)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// ハッシュ取得
        /// </summary>
        /// <returns>ハッシュ値</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// オブジェクト比較(==)
        /// </summary>
        /// <param name="left">比較対象</param>
        /// <param name="right">比較対象</param>
        /// <returns>一致ならTRUE</returns>
        public static bool operator ==(MutingArea left, object right)
        {
            // Two null references are equal and a single null is unequal; otherwise Equals
            // decides, so an object of another type on the right compares unequal.
            if (((object)left == null) || right == null)
            {
                if ((object)left == right)
                {
                    return true;
                }

                return false;
            }

            return left.Equals(right);
        }
        /// <summary>
        /// オブジェクト比較(!=)
        /// </summary>
        /// <param name="left">比較対象</param>
        /// <param name="right">比較対象</param>
        /// <returns>不一致ならTRUE</returns>
        public static bool operator !=(MutingArea left, object right)
        {
            // Defined as the negation of ==, so it shares the same null handling.
            return !(left == right);
        }
    }
    #endregion

    #region 放射抑制設定(BlankingInfo)クラス
    /// <summary>
    /// 放射抑制設定クラス
    /// </summary>
    [Serializable]
    public class BlankingInfo
    {
        #region プロパティ
        /// <summary>
        /// ユニットごとの放射抑制設定
        /// </summary>
        public List<BlankingSetting> Settings = new List<BlankingSetting>();
        #endregion

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public BlankingInfo()
        {
            // なし
        }

        /// <summary>
        /// ディープコピー
        /// </summary>
        /// <returns>コピーインスタンス</returns>
        public BlankingInfo Copy()
        {
            // BlankingInfo holds one BlankingSetting per unit in Settings; the public field starts
            // as an empty list, so Equals and Copy work even on an instance that was never filled.
            return XmlUtil.DeepCopy(this);
        }
        /// <summary>
        /// オブジェクト比較
        /// </summary>
        /// <param name="obj">比較対象</param>
        /// <returns>一致ならTRUE</returns>
        public override bool Equals(object obj)
        {
            // nullもしくは型が違っていたら
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            BlankingInfo rec = (BlankingInfo)obj;
            // Both lists must have the same length and equal settings at each position, so the
            // same settings in another order compare unequal; each pair goes through
            // BlankingSetting's != operator and thus BlankingSetting.Equals.
            if (Settings.Count == rec.Settings.Count)
            {
                for (int count = 0; count < Settings.Count; count++)
                {
                    if (Settings[count] != rec.Settings[count])
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }

            // Reaching here means equal counts and no mismatch, so two empty lists compare equal.
            return true;
        }
        /// <summary>
        /// ハッシュ値取得
        /// </summary>
        /// <returns>ハッシュ値</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// オブジェクト比較(==)
        /// </summary>
        /// <param name="left">比較対象</param>
        /// <param name="right">比較対象</param>
        /// <returns>一致ならTRUE</returns>
        public static bool operator ==(BlankingInfo left, object right)
        {
            // Same null rule as MutingArea's == operator.
            if (((object)left == null) || right == null)
            {
                if ((object)left == right)
                {
                    return true;
                }

                return false;
            }

            return left.Equals(right);
        }
        /// <summary>
        /// オブジェクト比較(!=)
        /// </summary>
        /// <param name="left">比較対象</param>
        /// <param name="right">比較対象</param>
        /// <returns>不一致ならTRUE</returns>
        public static bool operator !=(BlankingInfo left, object right)
        {
            // The negation of ==, so two null references are not unequal.
            return !(left == right);
        }
    }

    /// <summary>
    /// ユニットの、放射抑制設定データクラス
    /// </summary>
    [Serializable]
    public class BlankingSetting
    {
        #region 変数
        /// <summary>
        /// 光線軸数
        /// </summary>
        private int beamAxisValue;

        /// <summary>
        /// 両端部放射抑制の有効性
        /// </summary>
        private byte useBothEndsValue;

        /// <summary>
        /// 固定放射抑制領域
        /// </summary>
        private List<BlankingArea> fixAreaValue;

        /// <summary>
        /// 浮動放射抑制領域
        /// </summary>
        private List<BlankingArea> floatingAreaValue;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public BlankingSetting()
        {
            // A new setting covers one beam, with both-ends blanking off and empty area lists; the
            // fields are written directly, so none of the rebuilds triggered by the property
            // setters runs here.
            beamAxisValue = 1;
            useBothEndsValue = 0;
            fixAreaValue = new List<BlankingArea>();
            floatingAreaValue = new List<BlankingArea>();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="beamCount">光線軸数</param>
        /// <param name="beamBothEnds">両端部放射抑制の有効性</param>
        /// <param name="fix">固定放射抑制領域</param>
        /// <param name="floating">浮動放射抑制領域</param>
        public BlankingSetting(int beamCount, int beamBothEnds, List<BlankingArea> fix, List<BlankingArea> floating)
        {
            // This constructor stores the lists by reference and skips the rebuild that the
            // setters perform, so overlapping areas or areas past beamCount stay as given until a
            // setter runs.
            beamAxisValue = beamCount;
            // Narrowed to a byte; only the value 1 turns on the end-beam trimming in
            // DestructionAreaData_Floating.
            useBothEndsValue = (byte)beamBothEnds;
            fixAreaValue = fix;
            floatingAreaValue = floating;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 光線軸数
        /// </summary>
        public int BeamCount
        {
            get
            {
                return beamAxisValue;
            }

            set
            {
                // The field is written before the rebuild because the rebuild sizes its buffer
                // from BeamCount.
                beamAxisValue = value;
                // Lowering the count from 16 to 10 cuts an area (8,12) to (8,10) and drops (12,14)
                // from both lists; raising the count never extends an area.
                DestructionAreaData();
            }
        }

        /// <summary>
        /// 両端部放射抑制の有効性
        /// </summary>
        public byte UseBothEnds
        {
            get
            {
                return useBothEndsValue;
            }

            set
            {
                // Only the floating list is rebuilt, since the flag affects only floating areas;
                // the fixed list keeps its areas.
                useBothEndsValue = value;
                DestructionAreaData_Floating();
            }
        }

        /// <summary>
        /// 固定放射抑制エリアのデータ
        /// </summary>
        public List<BlankingArea> FixBlankingAreaList
        {
            get
            {
                return fixAreaValue;
            }

            set
            {
                // The assigned list is replaced by a rebuilt one, so the getter then returns a
                // different list from the one assigned. Touching or overlapping areas merge, e.g.
                // (3,5) and (6,8) become (3,8), and areas come back in ascending beam order.
                fixAreaValue = value;
                DestructionAreaData_Fix();
            }
        }

        /// <summary>
        /// 浮動放射抑制エリアのデータ
        /// </summary>
        public List<BlankingArea> FloatingArea
        {
            get
            {
                return floatingAreaValue;
            }

            set
            {
                // The assigned list is rebuilt as for the fixed areas, and the first two rebuilt
                // areas take SettingNo, MinBeamAxis, MaxBeamAxis and Mode by position from the
                // first two assigned entries.
                floatingAreaValue = value;
                DestructionAreaData_Floating();
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// ディープコピー
        /// </summary>
        /// <returns>ディープコピー値</returns>
        public BlankingSetting Copy()
        {
            // After the copy, each area is copied one by one and the new lists go through the
            // setters, which rebuild them on the copy using its own BeamCount and UseBothEnds.
            // Rebuilt fixed areas therefore have SettingNo, MinBeamAxis, MaxBeamAxis and Mode at
            // 0, and floating areas keep those values only in their first two entries.
            BlankingSetting copyObject = XmlUtil.DeepCopy(this);
            List<BlankingArea> fixedCopyBlanking = new List<BlankingArea>();
            List<BlankingArea> floatingCopyBlanking = new List<BlankingArea>();

            foreach (BlankingArea blank in this.FixBlankingAreaList)
            {
                fixedCopyBlanking.Add(blank.Copy());
            }

            foreach (BlankingArea blank in this.FloatingArea)
            {
                floatingCopyBlanking.Add(blank.Copy());
            }

            copyObject.FixBlankingAreaList = fixedCopyBlanking;
            copyObject.FloatingArea = floatingCopyBlanking;

            return copyObject;
        }

        /// <summary>
        /// 光線軸数から、リストを作成
        /// </summary>
        /// <param name="startAxis">開始軸</param>
        /// <param name="endAxis">終了軸</param>
        /// <returns>リスト</returns>
        public List<bool> GetFixBlanking(int startAxis, int endAxis)
        {
            // A mask of MAX_KOJIKUSU beams is marked for every fixed area, and then the slice from
            // startAxis to endAxis, both 1-based and inclusive, is returned. With BeamCount 16 and
            // one area (3,5), GetFixBlanking(1,8) gives false, false, true, true, true, false,
            // false, false.
            List<bool> retList = new List<bool>();
            List<bool> masterData = new List<bool>();

            // チェック防止
            for (int count = 0; count < ConstUtil.TLightCurtain.MAX_KOJIKUSU; count++)
            {
                // Every beam starts unmarked; the mask spans MAX_KOJIKUSU entries, so any slice
                // within that limit can be taken, even one past BeamCount.
                masterData.Add(false);
            }

            // 固定放射抑制
            foreach (BlankingArea blank in this.fixAreaValue)
            {
                // An area ending past BeamCount is skipped whole rather than cut, so (14,20) with
                // BeamCount 16 marks nothing.
                if (blank.EndBeamAxis > this.BeamCount)
                {
                    continue;
                }

                // StartBeamAxis - 1 turns the 1-based start into a mask index, while the loop
                // bound EndBeamAxis stops after the end beam, which makes the range inclusive.
                for (int count = blank.StartBeamAxis - 1; count < blank.EndBeamAxis; count++)
                {
                    masterData[count] = true;
                }
            }

            // startAxis must be at least 1 and endAxis at most MAX_KOJIKUSU; an endAxis below
            // startAxis gives an empty list.
            for (int count = startAxis - 1; count < endAxis; count++)
            {
                // Beams past BeamCount within the slice are always false, since any area reaching
                // them was skipped.
                retList.Add(masterData[count]);
            }
            return retList;
        }

        /// <summary>
        /// 光線軸数から、リストを作成
        /// </summary>
        /// <param name="startAxis">開始軸</param>
        /// <param name="endAxis">終了軸</param>
        /// <returns>リスト</returns>
        public List<bool> GetFloatingBranking(int startAxis, int endAxis)
        {
            // Same mask-and-slice steps as GetFixBlanking, applied to all floating areas together,
            // so overlapping areas simply mark the same beams.
            List<bool> retList = new List<bool>();
            List<bool> masterData = new List<bool>();

            // チェック防止
            for (int count = 0; count < ConstUtil.TLightCurtain.MAX_KOJIKUSU; count++)
            {
                masterData.Add(false);
            }

            // 浮動放射抑制
            foreach (BlankingArea blank in this.floatingAreaValue)
            {
                if (blank.EndBeamAxis > this.BeamCount)
                {
                    continue;
                }

                for (int count = blank.StartBeamAxis - 1; count < blank.EndBeamAxis; count++)
                {
                    masterData[count] = true;
                }
            }

            for (int count = startAxis - 1; count < endAxis; count++)
            {
                retList.Add(masterData[count]);
            }
            return retList;
        }

        /// <summary>
        /// 浮動放射抑制から、リスト作成
        /// </summary>
        /// <param name="areaNo">浮動抑制番号</param>
        /// <param name="startAxis">開始軸</param>
        /// <param name="endAxis">終了軸</param>
        /// <returns>リスト</returns>
        public List<bool> GetFloatingBranking(int areaNo, int startAxis, int endAxis)
        {
            // Marks only the floating area at index areaNo, a zero-based position in FloatingArea;
            // an index outside the list throws ArgumentOutOfRangeException.
            List<bool> retList = new List<bool>();
            List<bool> masterData = new List<bool>();

            // チェック防止
            for (int count = 0; count < ConstUtil.TLightCurtain.MAX_KOJIKUSU; count++)
            {
                masterData.Add(false);
            }

            // 指定した浮動放射抑制エリアを設定
            for (int count = FloatingArea[areaNo].StartBeamAxis - 1; count < FloatingArea[areaNo].EndBeamAxis; count++)
            {
                // Because the range check sits inside the loop, an area ending past BeamCount
                // skips every beam, and the slice comes back all false.
                if (FloatingArea[areaNo].EndBeamAxis > this.BeamCount)
                {
                    continue;
                }

                masterData[count] = true;
            }

            // The requested slice must lie within 1 to MAX_KOJIKUSU, as in GetFixBlanking.
            for (int count = startAxis - 1; count < endAxis; count++)
            {
                retList.Add(masterData[count]);
            }
            return retList;
        }

        /// <summary>
        /// 光線放射抑制のBYTE値の取得
        /// </summary>
        /// <param name="start">最小要素</param>
        /// <param name="end">最大要素</param>
        /// <returns>光線放射抑制のBYTE値</returns>
        public byte[] GetFixBlankingEnabledArray(int start, int end)
        {
            // Turns the mask into one byte per beam, 1 for blanked and 0 otherwise; the length is
            // end - start + 1, so start 9 and end 16 give 8 bytes.
            List<bool> ret = GetFixBlanking(start, end);

            byte[] retData = new byte[ret.Count];

            // 固定エリアを設定
            for (int count = 0; count < ret.Count; count++)
            {
                retData[count] = ret[count] ? (byte)1 : (byte)0;
            }

            return retData;
        }

        /// <summary>
        /// 光線放射抑制のBYTE値の取得
        /// </summary>
        /// <param name="areaNo">エリアNo</param>
        /// <param name="start">最小要素</param>
        /// <param name="end">最大要素</param>
        /// <returns>光線放射抑制のBYTE値</returns>
        public byte[] GetFloatingBlankingEnabledArray(int areaNo, int start, int end)
        {
            // Same conversion for the single floating area chosen by areaNo.
            List<bool> ret = GetFloatingBranking(areaNo, start, end);

            byte[] retData = new byte[ret.Count];

            // 浮動エリアを設定
            for (int count = 0; count < ret.Count; count++)
            {
                retData[count] = ret[count] ? (byte)1 : (byte)0;
            }

            return retData;
        }




        /// <summary>
        /// データを圧縮
        /// </summary>
        private void DestructionAreaData()
        {
            // BeamCount affects both lists, so both are rebuilt, the fixed list first.
            DestructionAreaData_Fix();
            DestructionAreaData_Floating();
        }

        /// <summary>
        /// データを圧縮
        /// </summary>
        private void DestructionAreaData_Fix()
        {
            // Areas are painted into a per-beam byte mask, the mask is cut to the first BeamCount
            // beams, and GetAreaData turns it back into runs; this merges overlaps and removes
            // beams past BeamCount.
            byte[] tmpArray = GetByteData_FixArea();
            byte[] data = new byte[BeamCount];
            // BeamCount must not exceed MAX_KOJIKUSU, the length of the source array, or BlockCopy
            // throws.
            Buffer.BlockCopy(tmpArray, 0, data, 0, data.Length);

            // GetAreaData builds each area from its start and end only, so rebuilt fixed areas
            // carry SettingNo, MinBeamAxis, MaxBeamAxis and Mode of 0.
            this.fixAreaValue = BlankingArea.GetAreaData(data);
        }

        /// <summary>
        /// データを圧縮
        /// </summary>
        private void DestructionAreaData_Floating()
        {
            // Same round trip as DestructionAreaData_Fix, applied to the floating list, plus the
            // end-beam trimming and the carry-over of per-area options.
            byte[] tmpArray = GetByteData_FloatingArea();
            byte[] data = new byte[BeamCount];
            Buffer.BlockCopy(tmpArray, 0, data, 0, data.Length);

            // 切り捨て
            if (this.useBothEndsValue == 1)
            {
                // With the flag at 1, the first and last beams are cleared before the runs are
                // found: with BeamCount 10, an area (1,4) becomes (2,4) and (9,10) becomes (9,9).
                data[0] = 0x00;
                data[data.Length - 1] = 0x00;
            }

            // Runs are found after trimming, so a one-beam area on an end beam disappears entirely
            // when the flag is on.
            List<BlankingArea> retList = BlankingArea.GetAreaData(data);

            // Per-area options are carried over by position to at most the first two rebuilt
            // areas; later rebuilt areas keep 0 from the two-argument constructor, and if a merge
            // or trim changes the order, options are paired with different areas than before.
            if (retList.Count > 0 && floatingAreaValue.Count > 0)
            {
                int count = 0;
                retList[count].SettingNo = floatingAreaValue[count].SettingNo;
                retList[count].MinBeamAxis = floatingAreaValue[count].MinBeamAxis;
                retList[count].MaxBeamAxis = floatingAreaValue[count].MaxBeamAxis;
                retList[count].Mode = floatingAreaValue[count].Mode;
            }
            if (retList.Count > 1 && floatingAreaValue.Count > 1)
            {
                int count = 1;
                retList[count].SettingNo = floatingAreaValue[count].SettingNo;
                retList[count].MinBeamAxis = floatingAreaValue[count].MinBeamAxis;
                retList[count].MaxBeamAxis = floatingAreaValue[count].MaxBeamAxis;
                retList[count].Mode = floatingAreaValue[count].Mode;
            }

            // The rebuilt list replaces the field directly rather than through the setter, so no
            // second rebuild runs.
            this.floatingAreaValue = retList;
        }

        /// <summary>
        /// データ取得
        /// </summary>
        /// <returns>固定エリアの256データ</returns>
        private byte[] GetByteData_FixArea()
        {
            // The mask always has MAX_KOJIKUSU entries, whatever BeamCount is. Axes are 1-based,
            // so area (3,5) sets indices 2 to 4, and every area must lie between 1 and
            // MAX_KOJIKUSU.
            byte[] ret = new byte[ConstUtil.TLightCurtain.MAX_KOJIKUSU];
            foreach (BlankingArea blank in this.fixAreaValue)
            {
                for (int count = blank.StartBeamAxis - 1; count < blank.EndBeamAxis; count++)
                {
                    ret[count] = 0x01;
                }
            }

            return ret;
        }

        /// <summary>
        /// データ取得
        /// </summary>
        /// <returns>浮動エリアの256データ</returns>
        private byte[] GetByteData_FloatingArea()
        {
            // Same painting for floating areas; overlapping areas set the same bytes again.
            byte[] ret = new byte[ConstUtil.TLightCurtain.MAX_KOJIKUSU];
            foreach (BlankingArea blank in this.floatingAreaValue)
            {
                for (int count = blank.StartBeamAxis - 1; count < blank.EndBeamAxis; count++)
                {
                    ret[count] = 0x01;
                }
            }

            return ret;
        }
        #endregion

        /// <summary>
        /// オブジェクト比較
        /// </summary>
        /// <param name="obj">比較対象</param>
        /// <returns>一致ならTRUE</returns>
        public override bool Equals(object obj)
        {
            // nullもしくは型が違っていたら
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            // BeamCount and UseBothEnds must match; then both area lists need equal lengths and
            // equal areas at each position, checked with BlankingArea's operators, which also
            // compare SettingNo, MinBeamAxis, MaxBeamAxis and Mode.
            BlankingSetting rec = (BlankingSetting)obj;

            // 不一致確認
            // ビーム軸
            if (BeamCount != rec.BeamCount ||

                // 両端ブランキング
                UseBothEnds != rec.UseBothEnds)
            {
                return false;
            }

            // 開始終了ともにリストの要素数が一致していたら
            if (FixBlankingAreaList.Count == rec.FixBlankingAreaList.Count &&
                FloatingArea.Count == rec.FloatingArea.Count)
            {
                // 固定放射抑制
                for (int count = 0; count < FixBlankingAreaList.Count; count++)
                {
                    // A single differing fixed area is enough to return false; the floating list
                    // is checked only after all fixed areas match.
                    if (FixBlankingAreaList[count] != rec.FixBlankingAreaList[count])
                    {
                        return false;
                    }
                }

                // 浮動放射抑制
                for (int count = 0; count < FloatingArea.Count; count++)
                {
                    if (FloatingArea[count] != rec.FloatingArea[count])
                    {
                        return false;
                    }
                }
            }
            else
            {
                // Different list lengths end the comparison at once.
                return false;
            }


            return true;
        }
        /// <summary>
        /// ハッシュ値取得
        /// </summary>
        /// <returns>ハッシュ値</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// オブジェクト比較(==)
        /// </summary>
        /// <param name="left">比較対象</param>
        /// <param name="right">比較対象</param>
        /// <returns>一致ならTRUE</returns>
        public static bool operator ==(BlankingSetting left, object right)
        {
            // Same null rule as the other == operators here.
            if (((object)left == null) || right == null)
            {
                if ((object)left == right)
                {
                    return true;
                }

                return false;
            }

            return left.Equals(right);
        }
        /// <summary>
        /// オブジェクト比較(!=)
        /// </summary>
        /// <param name="left">比較対象</param>
        /// <param name="right">比較対象</param>
        /// <returns>不一致ならTRUE</returns>
        public static bool operator !=(BlankingSetting left, object right)
        {
            return !(left == right);
        }
    }
    #endregion

    #region ケーブル情報(CableInfo)クラス
    /// <summary>
    /// ケーブル情報クラス
    /// </summary>
    [Serializable]
    public class CableInfo
    {
        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public CableInfo()
        {
            // All ids start at 0, so CableSetting resolves only if the loaded file has a cable
            // numbered 0.
            CableId = 0;
            ReceiverAuxId = 0;
            ProjectorAuxId = 0;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cableId">ケーブルID</param>
        /// <param name="receiverAuxId">インターフェイスBOXからのAUX出力</param>
        /// <param name="projectorAuxId">投光器の補助出力</param>
        public CableInfo(int cableId, int receiverAuxId, int projectorAuxId)
        {
            // The receiver aux id comes before the projector aux id in the argument list.
            CableId = cableId;
            ReceiverAuxId = receiverAuxId;
            ProjectorAuxId = projectorAuxId;
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// ケーブルID
        /// </summary>
        public int CableId { get; set; }

        /// <summary>
        /// インターフェイスBOXからのAUX出力
        /// </summary>
        public int ProjectorAuxId { get; set; }

        /// <summary>
        /// インターフェイスBOXからのAUX出力の名前
        /// </summary>
        public string ProjectorAuxName
        {
            get
            {
                // Each read of CableSetting looks the cable up again; the first aux output whose
                // No equals ProjectorAuxId supplies the name, and no match gives an empty string.
                // CableId must match a loaded cable, since CableSetting is null otherwise.
                foreach (AuxOutput output in this.CableSetting.ProjectorAuxOutputs)
                {
                    if (output.No == this.ProjectorAuxId)
                    {
                        // If several aux outputs share a number, the first match wins.
                        return output.Name;
                    }
                }

                // Also returned when the cable has no projector aux outputs at all.
                return string.Empty;
            }
        }

        /// <summary>
        /// レシーバからのAUX出力
        /// </summary>
        public int ReceiverAuxId { get; set; }

        /// <summary>
        /// レシーバからのAUX出力の名前
        /// </summary>
        public string ReceiverAuxName
        {
            get
            {
                // Same lookup over the receiver aux outputs, using ReceiverAuxId.
                foreach (AuxOutput output in this.CableSetting.ReceiverAuxOutputs)
                {
                    if (output.No == this.ReceiverAuxId)
                    {
                        return output.Name;
                    }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// ケーブル番号に対応したケーブル設定を取得する
        /// </summary>
        public CableSetting CableSetting
        {
            get
            {
                // Nothing is cached: every read calls GetCableSettingOf, so the result follows the
                // latest CableSettingXml.Read, is a fresh copy each time, and is null for an
                // unknown id.
                return CableSettingXml.GetCableSettingOf(this.CableId);
            }
        }
        #endregion

        #region メソッド

        /// <summary>
        /// ディープコピー
        /// </summary>
        /// <returns>コピーインスタンス</returns>
        public CableInfo Copy()
        {
            // Only the three ids are carried over; the copy resolves its cable setting again on
            // each access.
            return XmlUtil.DeepCopy(this);
        }

        /// <summary>
        /// オブジェクト比較
        /// </summary>
        /// <param name="obj">比較対象</param>
        /// <returns>一致ならTRUE</returns>
        public override bool Equals(object obj)
        {
            // nullもしくは型が違っていたら
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            // Only the three ids are compared; names and the resolved cable setting play no part.
            CableInfo rec = (CableInfo)obj;

            // 値が合わなかったら
            if (CableId != rec.CableId ||
                ProjectorAuxId != rec.ProjectorAuxId ||
                ReceiverAuxId != rec.ReceiverAuxId)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// ハッシュ値取得
        /// </summary>
        /// <returns>ハッシュ値</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// オブジェクト比較(==)
        /// </summary>
        /// <param name="left">比較対象</param>
        /// <param name="right">比較対象</param>
        /// <returns>一致ならTRUE</returns>
        public static bool operator ==(CableInfo left, object right)
        {
            // Same null rule as MutingArea's == operator; CableInfo.Equals then compares the ids.
            if (((object)left == null) || right == null)
            {
                if ((object)left == right)
                {
                    return true;
                }

                return false;
            }

            return left.Equals(right);
        }

        /// <summary>
        /// オブジェクト比較(!=)
        /// </summary>
        /// <param name="left">比較対象</param>
        /// <param name="right">比較対象</param>
        /// <returns>不一致ならTRUE</returns>
        public static bool operator !=(CableInfo left, object right)
        {
            return !(left == right);
        }

        #endregion
    }
    #endregion

    #region ユニット構成情報(ConfigInfo)クラス
    /// <summary>
    /// ユニット構成情報クラス
    /// </summary>
    [Serializable]
    public class ConfigInfo
    {
        #region プロパティ
        /// <summary>
        /// 各ユニットの設定
        /// </summary>
        public List<ConfigSetting> Settings = new List<ConfigSetting>();
        #endregion

        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public ConfigInfo()
        {
            // なし
        }
        #endregion

        #region メソッド

        /// <summary>
        /// ディープコピー
        /// </summary>
        /// <returns>コピーインスタンス</returns>
        public ConfigInfo Copy()
        {
            // ConfigInfo holds one ConfigSetting per unit in Settings, starting empty;
            // TotalBeamAxis adds up their beam counts.
            return XmlUtil.DeepCopy(this);
        }

        /// <summary>
        /// オブジェクト比較
        /// </summary>
        /// <param name="obj">比較対象</param>
        /// <returns>一致ならTRUE</returns>
        public override bool Equals(object obj)
        {
            // nullもしくは型が違っていたら
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            ConfigInfo rec = (ConfigInfo)obj;
            // Settings must match element by element in the same order; ConfigSetting's operators
            // compare series, pitch type, beam count and special, but not ConfigId.
            if (Settings.Count == rec.Settings.Count)
            {
                for (int count = 0; count < Settings.Count; count++)
                {
                    if (Settings[count] != rec.Settings[count])
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }

            // Two empty lists compare equal.
            return true;
        }

        /// <summary>
        /// ハッシュ値取得
        /// </summary>
        /// <returns>ハッシュ値</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// オブジェクト比較(==)
        /// </summary>
        /// <param name="left">比較対象</param>
        /// <param name="right">比較対象</param>
        /// <returns>一致ならTRUE</returns>
        public static bool operator ==(ConfigInfo left, object right)
        {
            // Same null rule as the other == operators here; ConfigInfo.Equals then compares the
            // unit lists.
            if (((object)left == null) || right == null)
            {
                if ((object)left == right)
                {
                    return true;
                }

                return false;
            }

            return left.Equals(right);
        }

        /// <summary>
        /// オブジェクト比較(!=)
        /// </summary>
        /// <param name="left">比較対象</param>
        /// <param name="right">比較対象</param>
        /// <returns>不一致ならTRUE</returns>
        public static bool operator !=(ConfigInfo left, object right)
        {
            return !(left == right);
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// 汎用センサの「光線軸数」の総数
        /// </summary>
        public int TotalBeamAxis
        {
            get
            {
                // Sum of BeamCount over all units, 0 for an empty list; units of 24 and 16 beams
                // give 40.
                int retVal = 0;

                foreach (ConfigSetting conf in this.Settings)
                {
                    retVal += conf.BeamCount;
                }
                return retVal;
            }
        }
        #endregion
    }
    #endregion

    #region ユニットの構成情報クラス(ConfigSetting.cs)
    /// <summary>
    /// ユニット設定情報クラス
    /// </summary>
    [Serializable]
    public class ConfigSetting
    {
        #region 変数
        /// <summary>
        /// 専用ソフトで使用するIDを格納
        /// </summary>
        private Guid configId;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public ConfigSetting()
            : this(string.Empty, string.Empty, 1, string.Empty)
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="series">シリーズ</param>
        /// <param name="pitchType">パターン</param>
        /// <param name="beamAxis">光線軸数</param>
        /// <param name="special">特殊仕様</param>
        public ConfigSetting(string series, string pitchType, int beamAxis, string special)
        {
            // The parameterless constructor chains here with empty texts and a beam count of 1.
            SeriesName = series;
            PitchType = pitchType;
            BeamCount = beamAxis;
            Special = special;
            // Every construction, the default one included, draws a new Guid, so two settings
            // built from the same values still differ in ConfigId.
            configId = Guid.NewGuid();
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 部品番号
        /// </summary>
        public string PartNo
        {
            get
            {
                // XX-XXXXXXX
                if (Special == ConstUtil.TLightCurtain.HYOJUN_SIYOU)
                {
                    // Standard units get no suffix: SeriesName "AB", PitchType "C" and BeamCount
                    // 24 give "AB-C24"; any other Special adds a hyphen and Special after the beam
                    // count.
                    return string.Format("{0}-{1}{2}",
                        SeriesName, PitchType, BeamCount);
                }

                // XX-XXXXXXX-XX
                return string.Format("{0}-{1}{2}-{3:00}",
                    SeriesName, PitchType, BeamCount, Special);
            }
        }

        /// <summary>
        /// シリーズ
        /// </summary>
        public string SeriesName { get; set; }

        /// <summary>
        /// センサヘッド
        /// </summary>
        public string PitchType { get; set; }

        /// <summary>
        /// 光線軸数
        /// </summary>
        public int BeamCount { get; set; }

        /// <summary>
        /// 特殊仕様
        /// </summary>
        public string Special { get; set; }

        /// <summary>
        /// 専用ソフトで使用するID
        /// </summary>
        public Guid ConfigId
        {
            // Read-only; within the class, only the constructor assigns configId.
            get { return this.configId; }
        }
        #endregion

        #region メソッド

        /// <summary>
        /// ディープコピー
        /// </summary>
        /// <returns>コピーインスタンス</returns>
        public ConfigSetting Copy()
        {
            return XmlUtil.DeepCopy(this);
        }

        /// <summary>
        /// オブジェクト比較
        /// </summary>
        /// <param name="obj">比較対象</param>
        /// <returns>一致ならTRUE</returns>
        public override bool Equals(object obj)
        {
            // nullもしくは型が違っていたら
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            // ConfigId is not compared, so settings created separately with the same series, pitch
            // type, beam count and special are equal.
            ConfigSetting rec = (ConfigSetting)obj;

            // 値が合わなかったら
            if (this.PartNo != rec.PartNo ||
                this.SeriesName != rec.SeriesName ||
                this.PitchType != rec.PitchType ||
                this.BeamCount != rec.BeamCount ||
                this.Special != rec.Special)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// ハッシュ取得
        /// </summary>
        /// <returns>ハッシュ値</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// オブジェクト比較(==)
        /// </summary>
        /// <param name="left">比較対象</param>
        /// <param name="right">比較対象</param>
        /// <returns>一致ならTRUE</returns>
        public static bool operator ==(ConfigSetting left, object right)
        {
            if (((object)left == null) || right == null)
            {
                if ((object)left == right)
                {
                    return true;
                }

                return false;
            }

            return left.Equals(right);
        }

        /// <summary>
        /// オブジェクト比較(!=)
        /// </summary>
        /// <param name="left">比較対象</param>
        /// <param name="right">比較対象</param>
        /// <returns>不一致ならTRUE</returns>
        public static bool operator !=(ConfigSetting left, object right)
        {
            return !(left == right);
        }
        #endregion
    }
    #endregion

    #region 放射抑制設定(BlankingArea)クラス
    /// <summary>
    /// 放射抑制設定クラス
    /// </summary>
    [Serializable]
    public class BlankingArea
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BlankingArea()
        {
            // 光線開始番号
            StartBeamAxis = 0;

            // 光線終了番号
            EndBeamAxis = 0;

            // 抑制数設定
            MinBeamAxis = 1;

            // 最大抑制数
            MaxBeamAxis = 3;

            // モード
            Mode = 0;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="start">光線開始番号</param>
        /// <param name="end">光線終了番号</param>
        public BlankingArea(int start, int end)
        {
            // 光線開始番号
            StartBeamAxis = start;

            // 光線終了番号
            EndBeamAxis = end;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="start">光線開始番号</param>
        /// <param name="end">光線終了番号</param>
        /// <param name="settingNo">設定番号</param>
        /// <param name="minBeamAxis">抑制数設定</param>
        /// <param name="maxBeamAxis">最大抑制数</param>
        /// <param name="mode">抑制モード</param>
        public BlankingArea(int start, int end, int settingNo, int minBeamAxis, int maxBeamAxis, int mode)
        {

            // 光線開始番号
            StartBeamAxis = start;

            // 光線終了番号
            EndBeamAxis = end;

            // 設定番号
            SettingNo = settingNo;

            // 抑制数設定
            MinBeamAxis = minBeamAxis;

            // 最大抑制数
            MaxBeamAxis = maxBeamAxis;

            // モード
            Mode = mode;
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// 光線開始番号
        /// </summary>
        public int StartBeamAxis { get; set; }

        /// <summary>
        /// 光線終了番号
        /// </summary>
        public int EndBeamAxis { get; set; }

        /// <summary>
        /// 設定番号
        /// </summary>
        public int SettingNo { get; set; }

        /// <summary>
        /// 抑制数設定
        /// </summary>
        public int MinBeamAxis { get; set; }

        /// <summary>
        /// 最大抑制数
        /// </summary>
        public int MaxBeamAxis { get; set; }

        /// <summary>
        /// モード
        /// </summary>
        public int Mode { get; set; }
        #endregion

        #region メソッド

        /// <summary>
        /// 32ビットデータからフィルレベルを割り出し、リストに圧縮
        /// </summary>
        /// <param name="data">32ビットデータ</param>
        /// <returns>割り出した圧縮フィルレベルリスト</returns>
        public static List<BlankingArea> GetAreaData(byte[] data)
        {
            // Uses the same run detection as MutingArea.GetAreaData: 1-based inclusive runs of 1
            // bytes, closed by an appended 0, with start preset to 1 for a run at index 0. The
            // array is first copied into a new list, so the sentinel never changes the caller's
            // data. Each run is built with the two-argument constructor, so SettingNo,
            // MinBeamAxis, MaxBeamAxis and Mode are 0, not the 1 and 3 that the parameterless
            // constructor sets for MinBeamAxis and MaxBeamAxis. Example: {0,1,1,0,1} gives (2,3)
            // and (5,5).
            List<BlankingArea> retList = new List<BlankingArea>();
            List<byte> bytes = new List<byte>(data);

            // Nbeam+1のビットを追加
            bytes.Add(0x00);

            // 越えレベル
            int start = 1;

            // startからendと判断
            for (int count = 0; count < bytes.Count - 1; count++)
            {
                // Nbeam = 0でNbeam+1 = 1
                if (bytes[count] == 0 && bytes[count + 1] == 1)
                {
                    // 越えレベル代入
                    start = count + 2;
                }

                // Nbeam = 1でNbeam+1 = 0
                if (bytes[count] == 1 && bytes[count + 1] == 0)
                {
                    // 下回りレベルと共にリストに格納
                    retList.Add(new BlankingArea(start, count + 1));
                }
            }
            // Each run is added at its falling edge, so areas come out in ascending beam order;
            // input with no 1 bytes gives an empty list.
            return retList;
        }
        #endregion

        /// <summary>
        /// ディープコピー
        /// </summary>
        /// <returns>コピーインスタンス</returns>
        public BlankingArea Copy()
        {
            // BlankingSetting.Copy calls this for each fixed and floating area before the lists
            // are rebuilt.
            return XmlUtil.DeepCopy(this);
        }
        /// <summary>
        /// オブジェクト比較
        /// </summary>
        /// <param name="obj">比較対象</param>
        /// <returns>一致ならTRUE</returns>
        public override bool Equals(object obj)
        {
            // nullもしくは型が違っていたら
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            // All six properties take part, so areas with the same beams but different options are
            // unequal.
            BlankingArea rec = (BlankingArea)obj;

            // 値が合わなかったら
            if (this.StartBeamAxis != rec.StartBeamAxis ||
                this.EndBeamAxis != rec.EndBeamAxis ||
                this.SettingNo != rec.SettingNo ||
                this.MinBeamAxis != rec.MinBeamAxis ||
                this.MaxBeamAxis != rec.MaxBeamAxis ||
                this.Mode != rec.Mode)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// ハッシュ取得
        /// </summary>
        /// <returns>ハッシュ値</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// オブジェクト比較(==)
        /// </summary>
        /// <param name="left">比較対象</param>
        /// <param name="right">比較対象</param>
        /// <returns>一致ならTRUE</returns>
        public static bool operator ==(BlankingArea left, object right)
        {
            // Same null rule as the other == operators; BlankingSetting.Equals relies on it when
            // comparing area lists.
            if (((object)left == null) || right == null)
            {
                if ((object)left == right)
                {
                    return true;
                }

                return false;
            }

            return left.Equals(right);
        }

        /// <summary>
        /// オブジェクト比較(!=)
        /// </summary>
        /// <param name="left">比較対象</param>
        /// <param name="right">比較対象</param>
        /// <returns>不一致ならTRUE</returns>
        public static bool operator !=(BlankingArea left, object right)
        {
            return !(left == right);
        }
    }
    #endregion

    #region ファイルヘッダ情報(HeaderInfo)クラス

    /// <summary>
    /// ファイルヘッダ情報クラス
    /// </summary>
    [Serializable]
    public class HeaderInfo
    {
        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public HeaderInfo()
        {
            // FileChar starts as the header constant from ConstUtil, while the version and file
            // name start empty.
            FileChar = ConstUtil.TSettingDataXML.THeader.FILE_CHAR;
            Version = string.Empty;
            FileName = string.Empty;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fileChar">ファイル識別文字列</param>
        /// <param name="version">バージョン</param>
        /// <param name="fileName">ファイル名</param>
        public HeaderInfo(string fileChar, string version, string fileName)
        {
            // Values are stored as given; nothing checks fileChar against the default header
            // constant.
            FileChar = fileChar;
            Version = version;
            FileName = fileName;
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// ファイル識別文字列
        /// </summary>
        public string FileChar { get; set; }

        /// <summary>
        /// バージョン
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// ファイル名
        /// </summary>
        public string FileName { get; set; }
        #endregion

        #region メソッド

        /// <summary>
        /// ディープコピー
        /// </summary>
        /// <returns>コピーインスタンス</returns>
        public HeaderInfo Copy()
        {
            // HeaderInfo overrides neither Equals nor ==, so comparisons between instances test
            // reference identity.
            return XmlUtil.DeepCopy(this);
        }
        #endregion
    }
    #endregion

    #region インターロック情報クラス
    /// <summary>
    /// インターロック情報クラス
    /// </summary>
    [Serializable]
    public class InterlockInfo
    {
        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public InterlockInfo()
        {
            // A new instance starts with the StartRestart condition and the CableSelect release
            // setting; Equals compares just these two values.
            LockJoken = ConstUtil.TStruct.InterLockJoken.StartRestart;
            LockSet = ConstUtil.TStruct.InterLockSet.CableSelect;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="lockJoken">インターロック</param>
        /// <param name="lockSet">インターロック解除</param>
        public InterlockInfo(ConstUtil.TStruct.InterLockJoken lockJoken, ConstUtil.TStruct.InterLockSet lockSet)
        {
            LockJoken = lockJoken;
            LockSet = lockSet;
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// インターロック
        /// </summary>
        public ConstUtil.TStruct.InterLockJoken LockJoken { get; set; }

        /// <summary>
        /// インターロック解除
        /// </summary>
        public ConstUtil.TStruct.InterLockSet LockSet { get; set; }
        #endregion

        #region メソッド

        /// <summary>
        /// ディープコピー
        /// </summary>
        /// <returns>コピーインスタンス</returns>
        public InterlockInfo Copy()
        {
            return XmlUtil.DeepCopy(this);
        }

        /// <summary>
        /// オブジェクト比較
        /// </summary>
        /// <param name="obj">比較対象</param>
        /// <returns>一致ならTRUE</returns>
        public override bool Equals(object obj)
        {
            // nullもしくは型が違っていたら
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            InterlockInfo rec = (InterlockInfo)obj;

            // 値が合わなかったら
            if (LockJoken != rec.LockJoken ||
                LockSet != rec.LockSet)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// ハッシュ値取得
        /// </summary>
        /// <returns>ハッシュ値</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// オブジェクト比較(==)
        /// </summary>
        /// <param name="left">比較対象</param>
        /// <param name="right">比較対象</param>
        /// <returns>一致ならTRUE</returns>
        public static bool operator ==(InterlockInfo left, object right)
        {
            // Same null rule as the other == operators here; InterlockInfo.Equals then compares
            // both enum values.
            if (((object)left == null) || right == null)
            {
                if ((object)left == right)
                {
                    return true;
                }

                return false;
            }

            return left.Equals(right);
        }

        /// <summary>
        /// オブジェクト比較(!=)
        /// </summary>
        /// <param name="left">比較対象</param>
        /// <param name="right">比較対象</param>
        /// <returns>不一致ならTRUE</returns>
        public static bool operator !=(InterlockInfo left, object right)
        {
            return !(left == right);
        }
        #endregion
    }
    #endregion

    #region ランプの詳細設定
    /// <summary>
    /// ランプの詳細設定クラス
    /// </summary>
    [Serializable]
    public class LampDetail
    {
        #region コンストラクタ

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public LampDetail()
        {
            // All three values start at 0, so a default instance equals new LampDetail(0, 0, 0)
            // under Equals.
            State = 0;
            Color = 0;
            Light = 0;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LampDetail(int state, int color, int light)
        {
            // Values are stored as given, with no range check on state, color or light.
            State = state;
            Color = color;
            Light = light;
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// 状態
        /// </summary>
        public int State { get; set; }

        /// <summary>
        /// 色
        /// </summary>
        public int Color { get; set; }

        /// <summary>
        /// 発光
        /// </summary>
        public int Light { get; set; }
        #endregion

        #region メソッド

        /// <summary>
        /// ディープコピー
        /// </summary>
        /// <returns>コピーインスタンス</returns>
        public LampDetail Copy()
        {
            return XmlUtil.DeepCopy(this);
        }

        /// <summary>
        /// オブジェクト比較
        /// </summary>
        /// <param name="obj">比較対象</param>
        /// <returns>一致ならTRUE</returns>
        public override bool Equals(object obj)
        {
            // nullもしくは型が違っていたら
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            // State, Color and Light all take part; an instance of a derived type never equals a
            // LampDetail, because the runtime types must match exactly.
            LampDetail rec = (LampDetail)obj;

            // 値が合わなかったら
            if (State != rec.State ||
                Color != rec.Color ||
                Light != rec.Light)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// ハッシュ値取得
        /// </summary>
        /// <returns>ハッシュ値</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// オブジェクト比較(==)
        /// </summary>
        /// <param name="left">比較対象</param>
        /// <param name="right">比較対象</param>
        /// <returns>一致ならTRUE</returns>
        public static bool operator ==(LampDetail left, object right)
        {
            if (((object)left == null) || right == null)
            {
                if ((object)left == right)
                {
                    return true;
                }

                return false;
            }

            return left.Equals(right);
        }
        /// <summary>
        /// オブジェクト比較(!=)
        /// </summary>
        /// <param name="left">比較対象</param>
        /// <param name="right">比較対象</param>
        /// <returns>不一致ならTRUE</returns>
        public static bool operator !=(LampDetail left, object right)
        {
            return !(left == right);
        }
        #endregion
    }
    #endregion
}
