/*
 * Serialises threads across the process: each instance enters one static monitor when constructed
 * and exits it on Dispose, so a using block runs its body exclusively. The monitor is reentrant,
 * and Exit must run on the thread that entered.
 */
using System;

namespace Common.Lock
{
    public class LockObject : IDisposable
    {
        /// <summary>
        /// ロックするためのオブジェクト
        /// </summary>
        static object lockObject;

        /// <summary>
        /// 既に Dispose メソッドが 1 回呼ばれているかを追跡するため
        /// </summary>
        private bool disposedValue;

        static LockObject()
        {
            lockObject = new object();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LockObject()
        {
            disposedValue = false;

            // 他スレッドのアクセスをロックする（別スレッドのロックは利かない）
            // 監視開始と終了は、同じスレッドで行う必要がある為、ここでロックする。
            System.Threading.Monitor.Enter(lockObject);
        }

        /// <summary>
        /// 他スレッドのロックを解除する（解放する）
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// ロックの解除
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                if (disposing)
                {
                }

                // 監視終了
                // On a thread that did not enter, Exit throws SynchronizationLockException to the
                // caller and the monitor stays held, so a Dispose on the entering thread can still
                // release it.
                System.Threading.Monitor.Exit(lockObject);
            }
            // Reached only when Exit succeeded, so repeated Dispose calls never exit twice.
            this.disposedValue = true;
        }
    }
}
