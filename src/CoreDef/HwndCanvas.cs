/*
 * Hosts a plain Win32 "static" child window inside the WPF tree through HwndHost. WPF calls
 * BuildWindowCore to create the window under the parent handle it supplies and DestroyWindowCore
 * to remove it, and ContentHandle exposes the created handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace LanteRel.CoreDef
{
    public class HwndCanvas : HwndHost
    {
        IntPtr _ContentHandle;

        #region HwndHost Members
        /// <summary>
        /// Zero until WPF has called BuildWindowCore.
        /// </summary>
        public IntPtr ContentHandle
        {
            get { return _ContentHandle; }
        }
        protected override HandleRef BuildWindowCore(HandleRef hwndParent)
        {
            // The size comes from Width and Height at the moment the host is built, so they must
            // be set before then.
            _ContentHandle = CreateWindowEx(0, "static", "",
                WS_CHILD |WS_VISIBLE |LBS_NOTIFY, 0, 0, (int)Width, (int)Height,
                hwndParent.Handle, IntPtr.Zero, IntPtr.Zero, 0);

            return new HandleRef(this, _ContentHandle);
        }
        protected override void DestroyWindowCore(HandleRef hwnd)
        {
            DestroyWindow(hwnd.Handle);
        }
        #endregion

        #region External DllImports

        [DllImport("user32.dll", EntryPoint = "CreateWindowEx")]
        static extern IntPtr CreateWindowEx(int exStyle,
                string className, string windowName, int style,
                int x, int y, int width, int height, IntPtr hwndParent,
                IntPtr hMenu, IntPtr hInstance,
                [MarshalAs(UnmanagedType.AsAny)] object pvParam);
        const int WS_CHILD = 0x40000000;
        const int WS_VISIBLE = 0x10000000;
        const int LBS_NOTIFY = 0x00000001;

        [DllImport("user32.dll", EntryPoint = "DestroyWindow")]
        static extern bool DestroyWindow(IntPtr hwnd);
        #endregion
    }
}
