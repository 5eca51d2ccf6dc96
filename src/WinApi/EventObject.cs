/*
 * Wraps one named, manual-reset Win32 event so separate programs can signal each other by name.
 * CreateEvent opens or creates the event and keeps its handle, SetEvent signals it, WaitEvent
 * waits with a timeout and clears it when signalled, and CloseEvent releases the handle.
 * CreateEvent must succeed before the other calls, which all use the stored handle.
 */
using System;
using System.Runtime.InteropServices;

namespace Common.WinApi
{
    /// <summary>
    /// Windows API EventObject関連
    /// </summary>
    public class EventObject
    {
        // WaitForSingleObject リターンコード
        const int WAIT_OBJECT_0 = 0;
        /// <summary>
        /// WaitForSingleObject's timeout result; any code other than WAIT_OBJECT_0, this one
        /// included, is reported as false.
        /// </summary>
        const int WAIT_TIMEOUT = 258;

        // イベント・ハンドル
        IntPtr eventHandle;

        [DllImport("kernel32.dll", EntryPoint = "CreateEventA")]
        public static extern IntPtr CreateEvent(int lpEventAttributes, bool bManualReset, bool bInitialState, string lpName);

        [DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
        public static extern bool CloseHandle(IntPtr hObject);

        [DllImport("kernel32.dll", EntryPoint = "WaitForSingleObject")]
        public static extern int WaitForSingleObject(IntPtr hHandle, int dwMilliseconds);

        [DllImport("kernel32.dll", EntryPoint = "SetEvent")]
        public static extern bool SetEvent(IntPtr hEvent);

        [DllImport("kernel32.dll", EntryPoint = "ResetEvent")]
        public static extern bool ResetEvent(IntPtr hEvent);

        /// <summary>
        /// イベント作成
        /// eventNameで指定したイベント名に対応するシグナルを返すためのオブジェクトを作成します。
        /// 指定したeventNameに対して初めてこの関数で作成されたイベントの場合はシグナルなしの状態で作成します。
        /// すでにそのイベントが存在する場合は、SetEvent()の呼び出しでシグナルありの状態に設定していない限り
        /// シグナルなし状態、ResetEvent()で状態を戻した場合はシグナルありの状態のオブジェクトを獲得する。
        /// </summary>
        /// <param name="eventName">イベント名</param>
        /// <returns>True:成功、False:失敗</returns>
        public bool CreateEvent(string eventName)
        {
            // 待機イベント作成
            eventHandle = CreateEvent(0, true, false, eventName);
            // A zero handle means the call failed. If an event with this name already exists,
            // Windows opens it and ignores the manual-reset and initial-state arguments, so its
            // current signal state is kept.
            if (eventHandle == IntPtr.Zero)
                return false;

            return true;
        }

        /// <summary>
        /// イベント解除
        /// CloseHandleはオブジェクトを強制的に破棄するものではなく、操作中のプログラムが終了したときや参照がなくなったとき自動的に破棄されます。
        /// そのため、オブジェクトが破棄される前にSetEvent()やResetEvent()は着信側プログラムに確実に伝わることが出来る。
        /// </summary>
        /// <returns></returns>
        public bool CloseEvent()
        {
            // Closing this handle does not destroy the event while other processes still hold
            // handles to it.
            return CloseHandle(eventHandle);
        }

        /// <summary>
        /// イベント待ち
        /// dwMillesecondsで指定した時間（ミリ秒）、eventNameで指定したイベント名に
        /// 対応するシグナルが付加されるのを待機します。
        /// 指定した時間内にそのイベントにシグナルが付加されたらWAIT_OBJECT_0を返し、
        /// 指定した時間が経過するとWAIT_TIMEOUTを返します。
        /// シグナルは、SetEvent()を実行する、またはCreateEvent()で既にシグナルありの状態で
        /// 作成することで付加されります。ReasetEvent()でシグナルなしにすることも出来る。
        /// また、CreateEvent()でbManualResetをFALSEで呼び出した場合、
        /// WAIT_OBJECT_0を返した時点でシグナルがなしの状態なります。
        /// </summary>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public bool WaitEvent(int timeout)
        {
            bool bResult;
            int ret;

            // timeout is in milliseconds; -1 waits forever.
            ret = WaitForSingleObject(eventHandle, timeout);

            switch (ret)
            {
                case WAIT_OBJECT_0:
                    // Resets after a signalled wait, so this manual-reset event is cleared once
                    // this waiter has seen it, and a later wait blocks until the next SetEvent.
                    // After a timeout it is left alone, so a signal that arrives meanwhile is not
                    // lost.
                    ResetEvent(eventHandle);
                    bResult = true;
                    break;

                case WAIT_TIMEOUT:
                    bResult = false;
                    break;

                default:
                    bResult = false;
                    break;
            }
            return bResult;
        }

        /// <summary>
        /// イベント送信
        /// hEventで示すイベントオブジェクトをシグナルありの状態にします。
        /// シグナルありになると同時にそのイベント名に対するWaitForSingleObject()の待機状態が解除されます。
        /// </summary>
        /// <returns></returns>
        public bool SetEvent()
        {
            // Because the event is manual-reset, signalling releases every current waiter and it
            // stays signalled until a WaitEvent or ResetEvent clears it.
            return SetEvent(eventHandle);
        }
    }
}
