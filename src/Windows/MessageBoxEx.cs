/*
 * Shows the custom modal MessageWindow and returns which button closed it, optionally with a
 * confirm checkbox whose state is passed in and out by ref. Both public Show overloads send an
 * empty caption to the private one. That overload picks a default result from the button set,
 * fills the window's properties, raises MessageBoxShowing, blocks in ShowDialog, raises
 * MessageBoxClosed, then copies back ConfirmState and ResultValue. Handlers of both static events
 * get the window as sender.
 */
using System;
using System.Windows;

namespace Common.Windows
{
    /// <summary>
    /// メッセージ ボックスを表示（拡張）
    /// </summary>
    public class MessageBoxEx
    {
        /// <summary>
        /// Private constructor: the class is used only through its static members.
        /// </summary>
        private MessageBoxEx() { /* NOP */ }

        /// <summary>
        /// MessageBoxEx window Showing
        /// </summary>
        public static event EventHandler MessageBoxShowing;

        /// <summary>
        /// MessageBoxEx window Closed
        /// </summary>
        public static event EventHandler MessageBoxClosed;

        /// <summary>
        /// メッセージ ウィンドウを表示
        /// </summary>
        /// <param name="messageBoxText">[in] 表示するテキスト</param>
        /// <param name="button">[in] ボタンの種類</param>
        /// <param name="icon">[in] アイコンの種類</param>
        /// <returns></returns>
        public static MessageBoxExResult Show(string messageBoxText, MessageBoxExButton button, MessageBoxExImage icon)
        {
            // Dummy ref target whose value after the call is discarded; the empty confirm text
            // keeps the checkbox hidden.
            bool confirm = false;
            return Show(messageBoxText, string.Empty, button, icon, string.Empty, ref confirm);
        }

        /// <summary>
        /// メッセージ ウィンドウを表示
        /// </summary>
        /// <param name="messageBoxText">[in] 表示するテキスト</param>
        /// <param name="button">[in] ボタンの種類</param>
        /// <param name="icon">[in] アイコンの種類</param>
        /// <param name="confirmText">[in] 確認Text</param>
        /// <param name="confirmState">[in,out] OFF:確認チェックで終了, ON:次回表示チェック</param>
        /// <returns></returns>
        public static MessageBoxExResult Show(string messageBoxText, MessageBoxExButton button,
            MessageBoxExImage icon, string confirmText, ref bool confirmState)
        {
            return Show(messageBoxText, string.Empty, button, icon, confirmText, ref confirmState);
        }

        /// <summary>
        /// メッセージ ウィンドウを表示
        /// </summary>
        /// <param name="messageBoxText">[in] 表示するテキスト</param>
        /// <param name="caption">[in] メッセージの題名</param>
        /// <param name="button">[in] ボタンの種類</param>
        /// <param name="icon">[in] アイコンの種類</param>
        /// <param name="confirmText">[in] 確認Text</param>
        /// <param name="confirmState">[in,out] OFF:確認チェックで終了, ON:次回表示チェック</param>
        /// <returns></returns>
        private static MessageBoxExResult Show(string messageBoxText, string caption, MessageBoxExButton button,
            MessageBoxExImage icon, string confirmText, ref bool confirmState)
        {
            // Stays None if showing the window throws InvalidOperationException, and is then
            // returned as is.
            MessageBoxExResult result = MessageBoxExResult.None;

            MessageBoxResult defaultResult;
            // Maps the button set to a default answer, e.g. OK gives OK, YesNo gives No and
            // YesNoCancel gives Cancel; unknown values also fall back to No.
            switch (button)
            {
                case MessageBoxExButton.OK:
                    defaultResult = MessageBoxResult.OK;
                    break;
                case MessageBoxExButton.OKCancel:
                case MessageBoxExButton.YesNoCancel:
                    defaultResult = MessageBoxResult.Cancel;
                    break;
                case MessageBoxExButton.YesNo:
                    defaultResult = MessageBoxResult.No;
                    break;
                default:
                    defaultResult = MessageBoxResult.No;
                    break;
            }

            try
            {
                // メッセージ ウィンドウを表示
                MessageWindow win = new MessageWindow();
                // Owner is the first window in the application's window list, and the box is
                // centred over it.
                win.Owner = Application.Current.Windows[0];
                win.MessageBoxText = messageBoxText;
                win.Caption = caption;
                win.Button = button;
                win.Image = icon;
                win.DefaultResult = defaultResult;
                win.ConfirmText = confirmText;
                win.ConfirmState = confirmState;

                OnMessageBoxShowing(win, EventArgs.Empty);
                // Blocks until a button, the close button or any other close ends the dialog;
                // MessageWindow turns a close without a button into Cancel.
                win.ShowDialog();
                OnMessageBoxClosed(win, EventArgs.Empty);

                // Copied back only after a normal close; on the exception path confirmState keeps
                // its entry value and the result stays None.
                confirmState = win.ConfirmState;
                result = win.ResultValue;
            }
            catch (InvalidOperationException)
            {
                // ウィンドウハンドルが有効ではないので、無視する
                /* NOP */
            }

            return result;
        }

        /// <summary>
        /// ウィンドウ表示時のイベント
        /// </summary>
        /// <param name="win"></param>
        /// <param name="e"></param>
        private static void OnMessageBoxShowing(MessageWindow win, EventArgs e)
        {
            // Copied to a local so a handler removed on another thread between the null check and
            // the call cannot cause a null call.
            EventHandler handler = MessageBoxShowing;
            if (handler != null)
            {
                handler(win, e);
            }
        }

        /// <summary>
        /// ウィンドウ閉じ時のイベント
        /// </summary>
        /// <param name="win"></param>
        /// <param name="e"></param>
        private static void OnMessageBoxClosed(MessageWindow win, EventArgs e)
        {
            EventHandler handler = MessageBoxClosed;
            if (handler != null)
            {
                handler(win, e);
            }
        }
    }
}
