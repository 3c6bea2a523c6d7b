// Stand-in for Microsoft.WindowsCE.Forms.MessageWindow and Message (Windows Mobile, not on this machine):
// a window handle the shell's notifications and the power manager post their commands to. Here the user's
// answer is a file named Notification in the program folder, a command number a line: about once a second
// the file is read, deleted, and each number handed to WndProc as a WM_COMMAND, on the thread that created
// the window.
using System;
using System.IO;
using System.Threading;
using Util;

namespace Microsoft.WindowsCE.Forms
{
	public struct Message
	{
		public int Msg;
		public IntPtr WParam;
	}

	public class MessageWindow
	{
		private const int WmCommand = 0x111;
		private static int m_LastHwnd;
		private IntPtr m_Hwnd = new IntPtr(Interlocked.Increment(ref m_LastHwnd));
		private System.Windows.Forms.Timer m_Timer = new System.Windows.Forms.Timer();

		public MessageWindow()
		{
			m_Timer.Interval = 1000;
			m_Timer.Tick += OnTimer;
			m_Timer.Start();
		}

		public IntPtr Hwnd
		{
			get { return m_Hwnd; }
		}

		protected virtual void WndProc(ref Message m)
		{
		}

		private void OnTimer(object _Sender, EventArgs _Args)
		{
			string file = Globals.TelteRexPath("Notification");
			if (!File.Exists(file))
				return;
			string[] lines = File.ReadAllLines(file);
			File.Delete(file);
			foreach (string line in lines)
			{
				int command;
				if (int.TryParse(line.Trim(), out command))
				{
					Message m = new Message();
					m.Msg = WmCommand;
					m.WParam = new IntPtr(command);
					WndProc(ref m);
				}
			}
		}
	}
}
