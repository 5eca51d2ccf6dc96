/*
 * Three enums give a message box's buttons, icon and result fixed integer values, so each converts
 * to and from int.
 */
namespace Common.Windows
{
    /// <summary>
    /// 表示するボタンを定義します
    /// </summary>
    public enum MessageBoxExButton
    {
        OK = 0,
        OKCancel = 1,
        YesNoCancel = 3,
        YesNo = 4,
    }

    /// <summary>
    /// 表示するアイコンを定義します
    /// </summary>
    public enum MessageBoxExImage
    {
        /// <summary>
        /// Icon values sit above the button values 0 to 4, so 0x30 | 4 gives 0x34 and keeps both.
        /// </summary>
        Error = 0x10,
        Question = 0x20,
        Warning = 0x30,
        Information = 0x40,
    }

    /// <summary>
    /// メッセージボックスの戻り値を定義します
    /// </summary>
    public enum MessageBoxExResult
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Yes = 6,
        No = 7
    }
}
