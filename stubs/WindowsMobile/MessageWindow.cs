// Stand-in for Microsoft.WindowsCE.Forms.MessageWindow and Message (Windows Mobile, not on this machine):
// a window handle the shell's notifications would post their commands to; whatever posts a Message
// hands it to WndProc.
using System;
using System.Threading;

namespace Microsoft.WindowsCE.Forms
{
	public struct Message
	{
		public IntPtr HWnd;
		public int Msg;
		public IntPtr WParam;
		public IntPtr LParam;

		public static Message Create(IntPtr _HWnd, int _Msg, IntPtr _WParam, IntPtr _LParam)
		{
			Message m = new Message();
			m.HWnd = _HWnd;
			m.Msg = _Msg;
			m.WParam = _WParam;
			m.LParam = _LParam;
			return m;
		}
	}

	public class MessageWindow
	{
		private static int m_LastHwnd;
		private IntPtr m_Hwnd = new IntPtr(Interlocked.Increment(ref m_LastHwnd));

		public IntPtr Hwnd
		{
			get { return m_Hwnd; }
		}

		protected virtual void WndProc(ref Message m)
		{
		}
	}
}
