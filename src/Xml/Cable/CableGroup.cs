using System;
using System.Collections.Generic;

namespace Common.Xml.Cable
{
    /// <summary>
    /// ケーブルグループ
    /// </summary>
    [Serializable]
    public class CableGroup
    {
        public string Name;
        /// <summary>
        /// The initial list is always replaced by the constructor argument.
        /// </summary>
        public List<int> CableIds = new List<int>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="name"></param>
        /// <param name="cableIds"></param>
        public CableGroup(string name, List<int> cableIds)
        {
            this.Name = name;
            this.CableIds = cableIds;

        }


        /// <summary>
        /// 文字列化
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Name;
        }
    }
}
