/*
 * Runs a piece of work on a BackgroundWorker while a modal progress window that cannot be closed
 * blocks the calling UI thread, and returns the work's result once the window closes.
 * RunProgressWorkerSync shows a determinate bar whose maximum comes from a SendStructNumAttribute
 * on a given method and whose value the work reports. RunIndeterminateProgressSync shows a moving
 * bar for at least half a second. In both, the worker's completion handler runs on the UI thread
 * inside ShowDialog, fills or animates the bar, then closes the window through the hiding Close,
 * the only path OnClosing lets through.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Common.Util;

namespace Common.Windows
{
    /// <summary>
    /// 処理中ウィンドウ
    /// </summary>
    public partial class ProgressWindow : Window
    {
        /// <summary>
        /// ProgressWindowSync Showing
        /// </summary>
        public static event EventHandler ProgressWindowShowing;

        /// <summary>
        /// ProgressWindowSync Closed
        /// </summary>
        public static event EventHandler ProgressWindowClosed;

        /// <summary>
        /// Progress表示タイプ
        /// </summary>
        public enum ProgressType
        {
            /// <summary>
            /// 照合DB読み込み
            /// </summary>
            ReadLc,

            /// <summary>
            /// 被照合DB読み込み
            /// </summary>
            ReadIf,

            /// <summary>
            /// 照合DB書込
            /// </summary>
            WriteLc,

            /// <summary>
            /// 被照合DB書込
            /// </summary>
            WriteIf,

            /// <summary>
            /// 照合DB照合
            /// </summary>
            CollationLc,

            /// <summary>
            /// 被照合DB照合
            /// </summary>
            CollationIf,

            /// <summary>
            /// パスワード設定処理
            /// </summary>
            SetPassword,

            /// <summary>
            /// コピープロテクト設定処理
            /// </summary>
            SetCopyProtect,

            /// <summary>
            /// パスワード初期化処理
            /// </summary>
            IniPassword,

            /// <summary>
            /// コピープロテクト初期化処理
            /// </summary>
            IniCopyProtect,

            /// <summary>
            /// 照合DBメニュー初期化処理
            /// </summary>
            IniLcConfig,

            /// <summary>
            /// 被照合DBメニュー初期化処理
            /// </summary>
            IniIfConfig
        }

        /// <summary>
        /// Window表示中確認フラグ
        /// statici構造は本プログラム動作中復元されないので
        /// 静止ウィンドウ表示中に別処理からのウィンドウ表示されることがない
        /// </summary>
        static bool isProgressWindowVisible;

        /// <summary>
        /// ウインドウクローズを許可せず
        /// </summary>
        bool isClosePermission;

        /// <summary>
        /// ProgressValue 依存関係プロパティ
        /// </summary>
        public static readonly DependencyProperty ProgressValueProperty =
            DependencyProperty.Register(
                "ProgressValue",
                typeof(int),
                typeof(ProgressWindow),
                new PropertyMetadata(0, new PropertyChangedCallback(ProgressValueChanged)));

        /// <summary>
        /// Constructor
        /// </summary>
        private ProgressWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// プログレスバーとパーセント表示
        /// </summary>
        public int ProgressValue
        {
            // Backed by ProgressValueProperty, which the XAML binds to the bar's Value and whose
            // change callback rewrites the percent label.
            get { return (int)this.GetValue(ProgressValueProperty); }
            set { SetValue(ProgressValueProperty, value); }
        }

        /// <summary>
        /// bool IsProgressWindowVisibleを取得
        /// </summary>
        public static bool IsProgressWindowVisible
        {
            get { return isProgressWindowVisible; }
            private set { isProgressWindowVisible = value; }
        }

        /// <summary>
        /// 同期型ProgressWindowを処理
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="methodInfo"></param>
        /// <param name="doWork"></param>
        /// <returns></returns>
        public static TResult RunProgressWorkerSync<TResult>(MethodInfo methodInfo, Func<BackgroundWorker, TResult> doWork) where TResult : struct
        {
            // Written by the worker thread and read only after ShowDialog returns, which happens
            // after RunWorkerCompleted; if doWork throws, the worker ends, the window still closes
            // and the exception is thrown again to the caller.
            TResult result = default(TResult);
            Exception error = null;

            // The method passed in must carry SendStructNumAttribute; without it an
            // ArgumentException is thrown before any window is created.
            var atts = Attribute.GetCustomAttributes(methodInfo, typeof(SendStructNumAttribute));
            if (atts.Length == 0)
            {
                // Attribute追加ミス
                throw new ArgumentException();
            }

            SendStructNumAttribute attToInt = null;
            foreach (Attribute att in atts)
            {
                if (att is SendStructNumAttribute)
                {
                    attToInt = att as SendStructNumAttribute;
                    break;
                }
                else
                {
                    // Attribute追加ミス
                    throw new ArgumentException();
                }
            }

            IsProgressWindowVisible = true;

            // ウィンドウの作成
            ProgressWindow progress = new ProgressWindow();
            // The bar counts in the caller's units: the work reports raw counts up to
            // SendStructNum, not percentages, and the label converts them; e.g. SendStructNum 40
            // and a report of 10 shows 25%.
            progress.progressBar.Maximum = attToInt.SendStructNum;
            progress.Owner = Application.Current.Windows[0];
            progress.labelPercent.Visibility = Visibility.Visible;

            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            // BackgroundWorker raises ProgressChanged and RunWorkerCompleted through the
            // synchronisation context of the UI thread that called RunWorkerAsync, so these
            // handlers may touch the window.
            worker.ProgressChanged += (s, e) => { progress.ProgressValue = e.ProgressPercentage; };
            // Queued to the UI thread, so it runs only inside ShowDialog's message loop, after the
            // window is shown, even if the work ends at once.
            worker.RunWorkerCompleted += (s, e) => {
                error = e.Error;
                // 処理完了時プログレスバーが埋まっていなかったら100％まで表示
                progress.PushProgress();

                // Called on a ProgressWindow reference, so the hiding Close runs and grants the
                // permission OnClosing checks.
                progress.Close();
                IsProgressWindowVisible = false;
            };
            worker.DoWork += (s, e) => {
                // 非同期処理を行うメソッド
                ThreadUtil.SetCurrentCulture();
                // doWork gets the worker so it can call ReportProgress with counts toward
                // SendStructNum.
                result = doWork(worker);
            };
            worker.RunWorkerAsync();

            OnProgressWindowShowing(progress, EventArgs.Empty);
            progress.ShowDialog();
            OnProgressWindowClosed(progress, EventArgs.Empty);

            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }

            return result;
        }

        /// <summary>
        /// 不確定型ProgressWindowを処理
        /// </summary>
        /// <typeparam name="TResult"></typeparam>
        /// <param name="doWork"></param>
        /// <returns></returns>
        public static TResult RunIndeterminateProgressSync<TResult>(Func<TResult> doWork) where TResult : struct
        {
            TResult result = default(TResult);
            Exception error = null;

            IsProgressWindowVisible = true;

            // Started just before ShowDialog and read in the completion handler, so the window
            // stays up at least 500 ms.
            Stopwatch sw = new Stopwatch();

            // ウィンドウの作成
            ProgressWindow progress = new ProgressWindow();
            progress.Owner = Application.Current.Windows[0];
            progress.progressBar.IsIndeterminate = true;
            progress.labelPercent.Visibility = Visibility.Collapsed;

            BackgroundWorker worker = new BackgroundWorker();
            worker.RunWorkerCompleted += (s, e) => {
                error = e.Error;
                // 処理完了時0.5秒Progressバー動作
                const int ProcessEndAnimationMSEC = 500;
                // Pumps the dispatcher every 20 ms until 500 ms have passed since ShowDialog
                // began, keeping the bar animated; e.g. work done after 120 ms keeps the window
                // about 380 ms more, and work longer than 500 ms skips the loop.
                while (sw.ElapsedMilliseconds < ProcessEndAnimationMSEC)
                {
                    UpdateProgress();
                    Thread.Sleep(20);
                }
                sw.Stop();

                progress.Close();
                IsProgressWindowVisible = false;
            };
            worker.DoWork += (s, e) => {
                // 非同期処理を行うメソッド
                ThreadUtil.SetCurrentCulture();
                result = doWork();
            };
            worker.RunWorkerAsync();

            OnProgressWindowShowing(progress, EventArgs.Empty);
            sw.Start();
            progress.ShowDialog();
            OnProgressWindowClosed(progress, EventArgs.Empty);

            // The work's exception reaches the caller once the window has closed.
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }

            return result;
        }

        /// <summary>
        /// ウィンドウクローズを許可する
        /// </summary>
        public new void Close()
        {
            // メソッド実行可能
            this.isClosePermission = true;

            // Hides Window.Close, so it is reached only through a ProgressWindow-typed reference;
            // a call through a Window reference skips the permission and is cancelled.
            base.Close();
        }

        /// <summary>
        /// OnClosing
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Refuses every close, including system closes, until the hiding Close has set
            // isClosePermission.
            if (this.isClosePermission == false)
            {
                // メソッド実行不可能、ウィンドウクローズキャンセル
                e.Cancel = true;
            }
            else
            {
                base.OnClosing(e);
            }
        }

        /// <summary>
        /// ProgressBarが100％終わっていなかったら100％まで表示する
        /// </summary>
        private void PushProgress()
        {
            // Nothing to do when the bar is already full, e.g. when the work reported
            // SendStructNum itself.
            if (this.ProgressValue >= progressBar.Maximum)
            {
                // プログレスバーが埋まっていれば終了
                return;
            }

            // A second worker steps the bar up one unit every 50 ms through Dispatcher.Invoke
            // until it reaches Maximum; e.g. a value of 30 out of 40 fills in ten steps, about
            // half a second.
            BackgroundWorker worker = new BackgroundWorker();
            bool isWorkerComplete = false;
            worker.DoWork += (s, e) => {
                // DBテーブル数がProgressBar最大値より小さい場合は一定速度で終了する為に
                while (true)
                {
                    bool isPushComplete = false;
                    // Invoke blocks this worker until the UI thread runs the step, which happens
                    // only because the UI loop below keeps pumping the dispatcher.
                    Application.Current.Dispatcher.Invoke(new Action(() => {
                        ProgressValue++;
                        if (ProgressValue >= progressBar.Maximum)
                        {
                            isPushComplete = true;
                        }
                    }));

                    if (isPushComplete)
                    {
                        break;
                    }

                    Thread.Sleep(50);
                }
            };
            // This worker is created on the UI thread, so its completion is queued there and the
            // loop below sees it only through UpdateProgress.
            worker.RunWorkerCompleted += (s, e) => {
                isWorkerComplete = true;
            };
            worker.RunWorkerAsync();

            // ウィンドウ更新待ち
            while (true)
            {
                // Busy-waits on the UI thread, pumping the dispatcher every 25 ms so the Invoke
                // steps, rendering and the completion above can run; without pumping, the Invoke
                // calls would never return.
                if (isWorkerComplete)
                {
                    break;
                }

                UpdateProgress();

                Thread.Sleep(25);
            }
        }

        /// <summary>
        /// ウィンドウ表示時のイベント
        /// </summary>
        /// <param name="win"></param>
        /// <param name="e"></param>
        private static void OnProgressWindowShowing(ProgressWindow win, EventArgs e)
        {
            EventHandler handler = ProgressWindowShowing;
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
        private static void OnProgressWindowClosed(ProgressWindow win, EventArgs e)
        {
            EventHandler handler = ProgressWindowClosed;
            if (handler != null)
            {
                handler(win, e);
            }
        }

        /// <summary>
        /// Application処理更新
        /// </summary>
        private static void UpdateProgress()
        {
            // Runs queued dispatcher work in a nested frame and then returns. The callback that
            // ends the frame is queued at Background priority, so everything queued at higher
            // priority, such as Invoke calls, input and rendering, runs first.
            DispatcherFrame f = new DispatcherFrame();

            var op = new DispatcherOperationCallback(delegate(object obj) {
                ((DispatcherFrame)obj).Continue = false;
                return null;
            });

            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, op, f);

            Dispatcher.PushFrame(f);
        }

        #region PropertyChanged Event

        /// <summary>
        /// ProgressValue変更
        /// </summary>
        /// <param name="dependencyObject"></param>
        /// <param name="e"></param>
        private static void ProgressValueChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            ProgressWindow progress = dependencyObject as ProgressWindow;
            if (progress == null)
            {
                return;
            }

            // Percent of Maximum, e.g. 10 of 40 gives 25.0; it is then passed to
            // ConvertUtil.ToRoundDown with 0 and shown with a percent sign.
            double percent = (int)e.NewValue / progress.progressBar.Maximum * 100;

            percent = ConvertUtil.ToRoundDown(percent, 0);

            progress.labelPercent.Text = percent + "%";
        }

        #endregion

        #region Window Ev

        /// <summary>
        /// Windowロード時イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The close button stays disabled; even if clicked, its Window.Close call would be
            // cancelled by OnClosing.
            btnClose.IsEnabled = false;
        }

        /// <summary>
        /// Windowクローズ時イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// ボタン呼出し [閉じる]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Window.GetWindow(this).Close();
        }

        #endregion
    }
}
