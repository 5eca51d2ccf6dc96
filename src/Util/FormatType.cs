using System;


namespace Common.Util
{
    /// <summary>
    /// 入力文字の形式を定義します
    /// </summary>
    public enum FormatType
    {
        /// <summary>
        /// 半角英数
        /// </summary>
        Aa9,
        /// <summary>
        /// 半角数値
        /// </summary>
        Num,
        /// <summary>
        /// 半角数値（小数点入力可）
        /// </summary>
        Decimal,
        /// <summary>
        /// 日本語
        /// </summary>
        Han,
        /// <summary>
        /// YYYYMM形式（ブラウザ保存用：ユーザーの操作不可）
        /// </summary>
        YyyyMm,
        /// <summary>
        /// YYYYMMDD形式（ブラウザ保存用：ユーザーの操作不可）
        /// </summary>
        YyyyMmDd,
    }
}
