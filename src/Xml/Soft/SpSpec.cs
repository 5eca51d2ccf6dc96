using System;
using System.Collections.Generic;

namespace Common.Xml.Soft
{
    /// <summary>
    /// SpSpec指定クラス
    /// </summary>
    [Serializable]
    public class SpSpec
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="special"></param>
        /// <param name="text"></param>
        /// <param name="code"></param>
        public SpSpec(string special, string text, List<string> code)
        {
            // The code list is stored by reference, not copied.
            Special = special;
            Text = text;
            Code = code;
        }

        /// <summary>
        /// スペシャル
        /// </summary>
        public string Special { get; set; }

        /// <summary>
        /// Text
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Code
        /// </summary>
        public List<string> Code { get; set; }
    }
}
