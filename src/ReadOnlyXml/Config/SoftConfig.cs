/*
 * Pairs a private index with a public text value for one configuration entry. The class is marked
 * [Serializable], which BinaryFormatter in XmlUtil.DeepCopy requires.
 */
using System;

namespace Common.ReadOnlyXml.Config
{
    /// <summary>
    /// Global.configのSoft情報を管理するクラス。
    /// </summary>
    [Serializable]
    public class SoftConfig
    {
        #region プロパティ
        /// <summary>
        /// インデックス
        /// </summary>
        private int Index { get; set; }

        /// <summary>
        /// 値
        /// </summary>
        public string Content { get; set; }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <param name="content">値</param>
        public SoftConfig(int index, string content)
        {
            // Index has a private getter and setter, so outside code cannot read it. It is set
            // only here, but binary serialization still copies it.
            this.Index = index;
            this.Content = content;
        }
        #endregion

    }
}
