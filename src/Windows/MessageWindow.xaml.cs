/*
 * Borderless modal dialog behind MessageBoxEx. The caller sets its plain properties before
 * ShowDialog, and Window_Loaded turns them into the caption, message text, one visible icon, the
 * visible buttons and the optional confirm checkbox. Each button stores its answer in ResultValue
 * before closing. OnClosing maps a close that set no answer to Cancel, and Window_Closed copies
 * the checkbox back into ConfirmState, so the caller reads both properties after ShowDialog
 * returns. The title bar is a plain grid that drags the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Common.Windows
{
    /// <summary>
    /// メッセージ ウィンドウ
    /// </summary>
    public partial class MessageWindow : Window
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MessageWindow()
        {
            InitializeComponent();
            // None marks that no button was chosen yet; OnClosing relies on it to tell a button
            // close from any other close.
            this.ResultValue = MessageBoxExResult.None;
        }

        /// <summary>
        /// メッセージ・ボックスに表示される文字列を取得
        /// </summary>
        public string MessageBoxText { get; set; }

        /// <summary>
        /// メッセージ・ボックスの題名を取得
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// メッセージ・ボックスに表示される画像を取得
        /// </summary>
        public MessageBoxExImage Image { get; set; }

        /// <summary>
        /// メッセージ ボックスに表示されるボタンを取得
        /// </summary>
        public MessageBoxExButton Button { get; set; }

        /// <summary>
        /// メッセージ ボックスに表示される既定のボタンを取得
        /// </summary>
        public MessageBoxResult DefaultResult { get; set; }

        /// <summary>
        /// 確認Text
        /// </summary>
        public string ConfirmText { get; set; }

        /// <summary>
        /// チェック状態
        /// OFF:確認にチェックで終了;
        /// ON:次回表示チェック
        /// </summary>
        public bool ConfirmState { get; set; }

        /// <summary>
        /// メッセージ・ボックスの戻り値を取得
        /// </summary>
        public MessageBoxExResult ResultValue { get; set; }

        /// <summary>
        /// OnClosing
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Any close that left ResultValue at None, such as a system close, reports Cancel, so
            // the caller never sees None from a window that was shown.
            if (this.ResultValue == MessageBoxExResult.None)
                this.ResultValue = MessageBoxExResult.Cancel;

            base.OnClosing(e);
        }

        /// <summary>
        /// Windowロード時イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // An empty caption leaves the Title from the XAML; the title bar text is bound to
            // Title.
            if (!string.IsNullOrEmpty(Caption))
                base.Title = Caption;
            // With only Yes and No there is no cancel answer, so the close button, which reports
            // Cancel, is disabled.
            if (Button == MessageBoxExButton.YesNo)
                btnClose.IsEnabled = false;

            txtMessage.Text = MessageBoxText;

            // Exactly one icon image becomes visible; a value outside these four leaves all of
            // them hidden.
            switch (this.Image)
            {
                case MessageBoxExImage.Error:
                    imgIcon_Error.Visibility = Visibility.Visible;
                    break;
                case MessageBoxExImage.Question:
                    imgIcon_Question.Visibility = Visibility.Visible;
                    break;
                case MessageBoxExImage.Warning:
                    imgIcon_Warning.Visibility = Visibility.Visible;
                    break;
                case MessageBoxExImage.Information:
                    imgIcon_Information.Visibility = Visibility.Visible;
                    break;
            }

            // Shows only the buttons of the chosen set and gives keyboard focus to its first one,
            // OK or Yes; an unknown value shows no button, leaving only the close button.
            switch (this.Button)
            {
                case MessageBoxExButton.OK:
                    btn_OK.Visibility = Visibility.Visible;
                    btn_OK.Focus();
                    break;
                case MessageBoxExButton.YesNo:
                    btn_Yes.Visibility = Visibility.Visible;
                    btn_No.Visibility = Visibility.Visible;
                    btn_Yes.Focus();
                    break;
                case MessageBoxExButton.OKCancel:
                    btn_OK.Visibility = Visibility.Visible;
                    btn_Cancel.Visibility = Visibility.Visible;
                    btn_OK.Focus();
                    break;
                case MessageBoxExButton.YesNoCancel:
                    btn_Yes.Visibility = Visibility.Visible;
                    btn_No.Visibility = Visibility.Visible;
                    btn_Cancel.Visibility = Visibility.Visible;
                    btn_Yes.Focus();
                    break;
            }

            // 確認用チェック
            if (!string.IsNullOrEmpty(this.ConfirmText))
            {
                // The checkbox shows only when a confirm text is given, and it starts from the
                // caller's ConfirmState.
                checkBoxConfirm.Content = this.ConfirmText;
                checkBoxConfirm.IsChecked = this.ConfirmState;
                checkBoxConfirm.Visibility = Visibility.Visible;
            }
            else
            {
                // When hidden, the checkbox keeps its default unchecked state, so ConfirmState is
                // read back as false after closing.
                checkBoxConfirm.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Windowクローズ時イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closed(object sender, EventArgs e)
        {
            // Runs after OnClosing on every close path, so the caller gets the checkbox state
            // whichever button or close ended the dialog.
            this.ConfirmState = checkBoxConfirm.IsChecked.Value;
        }

        /// <summary>
        /// Button [OK]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            // GetWindow(this) is this window itself; setting the result before Close keeps
            // OnClosing from turning it into Cancel.
            this.ResultValue = MessageBoxExResult.OK;
            Window.GetWindow(this).Close();
        }

        /// <summary>
        /// Button [はい]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Yes_Click(object sender, RoutedEventArgs e)
        {
            // Sets Yes before closing, so OnClosing keeps it.
            this.ResultValue = MessageBoxExResult.Yes;
            Window.GetWindow(this).Close();
        }

        /// <summary>
        /// Button [いいえ]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void No_Click(object sender, RoutedEventArgs e)
        {
            this.ResultValue = MessageBoxExResult.No;
            Window.GetWindow(this).Close();
        }

        /// <summary>
        /// Button [キャンセル]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.ResultValue = MessageBoxExResult.Cancel;
            Window.GetWindow(this).Close();
        }

        #region 標準ボタン 最小化/最大化/閉じる実装

        /// <summary>
        /// マウス左ボタン押下時イベント (Drag MenuWindow)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void titleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove only while the left button is still down, since it throws otherwise; the
            // borderless window has no system title bar to drag.
            if (e.ButtonState == MouseButtonState.Pressed)
                this.DragMove();
        }

        /// <summary>
        /// Button [最小化]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMin_Click(object sender, RoutedEventArgs e)
        {
            // Toggles between minimized and normal; any other state, including maximized, goes to
            // minimized.
            switch (this.WindowState)
            {
                case WindowState.Minimized:
                    this.WindowState = WindowState.Normal;
                    break;
                default:
                    this.WindowState = WindowState.Minimized;
                    break;
            }
        }

        /// <summary>
        /// Button [最大化/通常]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMax_Click(object sender, RoutedEventArgs e)
        {
            // Toggles between maximized and normal; minimized also goes to maximized.
            switch (this.WindowState)
            {
                case WindowState.Maximized:
                    this.WindowState = WindowState.Normal;
                    break;
                default:
                    this.WindowState = WindowState.Maximized;
                    break;
            }
        }

        /// <summary>
        /// Button [閉じる]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // The close button always reports Cancel.
            this.ResultValue = MessageBoxExResult.Cancel;
            Window.GetWindow(this).Close();
        }

        #endregion
    }
}
