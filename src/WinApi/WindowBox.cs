/*
 * Reads a WPF window's Win32 style once, in the constructor, and answers whether it has minimize
 * and maximize buttons. The window needs a native handle by then, e.g. after it is shown; without
 * one, or if the read fails, style stays zero and both checks return false.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace Common.WinApi
{
    /// <summary>
    /// Ｗｉｎｄｏｗｓ ウィンドウ関連
    /// </summary>
    public class WindowBox
    {
        private const int GWL_STYLE = (-16);
        private const int WS_MAXIMIZEBOX = 0x10000;
        private const int WS_MINIMIZEBOX = 0x20000;

        [DllImport("user32", EntryPoint = "GetWindowLong", CharSet = CharSet.Auto)]
        public static extern int GetWindowLong(HandleRef window, int index);

        [DllImport("user32", EntryPoint = "GetWindowLongPtr", CharSet = CharSet.Auto)]
        public static extern IntPtr GetWindowLongPtr(HandleRef window, int index);

        /// <summary>
        /// Cached style bits, never refreshed, so later style changes are not seen.
        /// </summary>
        int style = 0;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="form">Window form</param>
        public WindowBox(Window form)
        {
            GetWindowStyle(form);
        }

        /// <summary>
        /// 最小化ボタン確認
        /// </summary>
        /// <returns>True:最小化ボタンあり、False:最小化ボタンがない</returns>
        public bool IsMinimizeBox()
        {
            // A zero style, from a missing handle or a failed read, means no buttons.
            if (style == 0)
                return false;

            if ((style & WS_MINIMIZEBOX) != WS_MINIMIZEBOX)
                return false;

            return true;
        }

        /// <summary>
        /// 最大化ボタン確認
        /// </summary>
        /// <returns>True:最大化ボタンあり、False:最大化ボタンがない</returns>
        public bool IsMaximizeBox()
        {
            if (style == 0)
                return false;

            if ((style & WS_MAXIMIZEBOX) != WS_MAXIMIZEBOX)
                return false;

            return true;
        }

        private void GetWindowStyle(Window form)
        {
            // Only a 64-bit user32 exports GetWindowLongPtr, so IntPtr.Size picks the entry point;
            // the 64-bit result is cut to 32 bits, which hold the style flags.
            WindowInteropHelper wih = new WindowInteropHelper(form);
            HandleRef HWND = new HandleRef(this, wih.Handle);

            // Window Style情報
            if (IntPtr.Size == 4) // for 32bit
                style = GetWindowLong(HWND, GWL_STYLE);
            else // for 64bit
                style = GetWindowLongPtr(HWND, GWL_STYLE).ToInt32();
        }
    }
}
