/*
 * Declares native entry points exported by win.dll and called through P/Invoke, with no managed
 * logic between caller and native code. Two take a name string, two take a window handle, and one
 * returns an int.
 */
using System;
using System.Runtime.InteropServices;

namespace TelteRex {
    internal static class GUINative {
        [DllImport("win.dll")]
        public static extern void ShowDisconnectNotif (string _APName);

        [DllImport("win.dll")]
        public static extern void ShowBadConnectNotif (string _APName);

        [DllImport("win.dll")]
        public static extern void ShowActivSyncNotif ();

        [DllImport("win.dll")]
        public static extern void RemoveActivSyncNotif ();

        /// <summary>
        /// The window handle is passed as a raw IntPtr, so nothing here ties that window's lifetime
        /// to whatever the native side does with it.
        /// </summary>
        [DllImport("win.dll")]
        public static extern void SetNotifHandler (IntPtr _Hwnd);

        [DllImport("win.dll")]
        public static extern void RemoveAllNotifs ();

        [DllImport("win.dll")]
        public static extern void ShowAutoFailConnect ();
        
        [DllImport("win.dll")]
        public static extern void RemoveAutoFailConnect ();

        [DllImport("win.dll")]
        public static extern void SetPowerNotify (IntPtr _Hwnd);

        [DllImport("win.dll")]
        public static extern void StopPowerNotify ();

        /// <summary>
        /// Returns a plain int rather than bool, so each caller chooses how to interpret the value.
        /// </summary>
        [DllImport("win.dll")]
        public static extern int IsLargeScreen ();
    }
}
