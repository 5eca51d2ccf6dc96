using System;

namespace Common.Xml.Error
{
    /// <summary>
    /// エラー詳細クラス
    /// </summary>
    [Serializable]
    public class ErrorDetail
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cause"></param>
        /// <param name="how"></param>
        public ErrorDetail(string cause, string how)
        {
            // Cause and remedy text for one error, shown alongside an ErrorMaster.
            Cause = cause;
            How = how;
        }

        /// <summary>
        /// 原因
        /// </summary>
        public string Cause { get; private set; }

        /// <summary>
        /// 対処法
        /// </summary>
        public string How { get; private set; }
    }
}
