using System;

namespace Common.Xml.Cable
{
    /// <summary>
    /// AUX出力
    /// </summary>
    [Serializable]
    public class AuxOutput
    {

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="no"></param>
        /// <param name="name"></param>
        public AuxOutput(int no, string name)
        {
            No = no;
            Name = name;
        }

        /// <summary>
        /// 番号を取得
        /// </summary>
        public int No { get; private set; }

        /// <summary>
        /// 名前を取得
        /// </summary>
        public string Name { get; private set; }
          

        /// <summary>
        /// 文字列化
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// =比較
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Equality and hash use only No, so two outputs with different names but the same
            // number count as equal.
            if ((obj == null) || (this.GetType() != obj.GetType()))
            {
                return false;
            }

            AuxOutput a = (AuxOutput)obj;

            return (this.No == a.No);
        }

        /// <summary>
        /// ハッシュコード出力
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return this.No.GetHashCode();
        }
    }
}
