using System;
using System.Collections.Generic;

namespace Common.Xml.Error
{
    /// <summary>
    /// エラーマスタクラス
    /// </summary>
    [Serializable]
    public class ErrorMaster
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="code"></param>
        /// <param name="displayCode"></param>
        /// <param name="content"></param>
        /// <param name="details"></param>
        public ErrorMaster(int code, string displayCode, string content, List<ErrorDetail> details)
        {
            // Code is 0 for the fallback otherData entry.
            Code = code;
            DisplayCode = displayCode;
            Content = content;
            Details = details;
        }
        
        /// <summary>
        /// エラーコード
        /// </summary>
        public int Code { get; private set; }

        /// <summary>
        /// 表示用エラーコード
        /// </summary>
        public string DisplayCode { get; private set; }

        /// <summary>
        /// エラー内容
        /// </summary>
        public string Content { get; private set; }

        /// <summary>
        /// エラー詳細リスト
        /// </summary>
        public List<ErrorDetail> Details { get; private set; }

    }
}
