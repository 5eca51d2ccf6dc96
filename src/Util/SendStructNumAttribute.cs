/*
 * Marks a method with a single structure number that can be read back through reflection. The
 * attribute may appear only once per method and is not inherited by overriding methods.
 */
using System;

namespace Common.Util
{
    /// <summary>
    /// FrameWork向け．固有メソッド属性定義（送信対象構造体番号）.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
    public sealed class SendStructNumAttribute : Attribute
    {
        /// <summary>送信対象構造体番号</summary>
        private int sendStructNum;

        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <param name="num">送信対象構造体番号</param>
        public SendStructNumAttribute(int num)
        {
            // The number is fixed when the attribute is constructed, and the property below only
            // reads it.
            this.sendStructNum = num;
        }

        /// <summary>
        /// 送信対象構造体番号.
        /// </summary>
        public int SendStructNum
        {
            get { return sendStructNum; }
        }
    }
}
