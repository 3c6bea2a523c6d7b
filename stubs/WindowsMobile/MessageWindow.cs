// Stand-in for Microsoft.WindowsCE.Forms.MessageWindow and Message (Windows Mobile, not on this machine):
// a window handle the shell's notifications would post their commands to; whatever posts a Message
// hands it to WndProc.
using System;
using System.Threading;

namespace Microsoft.WindowsCE.Forms
{
	public struct Message
	{
		public int Msg;
		public IntPtr WParam;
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
