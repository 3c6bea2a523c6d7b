using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using Radio;
using TelteRex;
using TelteRexEngine;
using Util;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Starts TelteRex as its Main does, on the test's thread, and drives it as a user would
	/// </summary>
	static class AppDriver
	{
		public const string Networks =
			"CityCafe, 00-1A-2B-3C-4D-01, -48, open, , internet\n" +
			"Airport, 00-1A-2B-3C-4D-02, -62, open, , captive\n" +
			"HomeNet, 00-1A-2B-3C-4D-03, -58, wpa, home1234, internet\n" +
			"OldRouter, 00-1A-2B-3C-4D-05, -80, open, , none\n";

		/// <summary>
		/// A clean machine: the given spots, radio power, no cache, default options, EULA accepted
		/// </summary>
		public static void Prepare(string _Networks, bool _WiFiOn)
		{
			File.WriteAllText(Globals.TelteRexPath(RadioDevice.NetworksFile), _Networks);
			RadioDevice.PowerOn = _WiFiOn;
			// The association is a static field that outlives each test, and switching the power
			// on does not clear it.
			RadioDevice.Disassociate();
			// File.Delete does not throw for a file that is absent.
			foreach (string file in new string[] { Globals.TelteRexPath("Cradle"), SpotList.ConnectCacheFile, SpotList.LockedCacheFile })
				File.Delete(file);
			RegKey regKey = new RegKey();
			foreach (string name in new string[] { "TurnOnStartup", "PromptOnStartup", "DisableSounds", "ShowStongAP", "ShowFreeAP",
				"LaunchApp", "TurnWiFiOff", "SortOrder", "CheckWiFiSuspended" })
				regKey.Set(name, false);
			regKey.Set("EulaShown", true);
			regKey.Set("SortType", 0);
			regKey.Set("PowerMode", 1);
			regKey.Set("AppToRun", "Internet Explorer");
			regKey.Close();
		}

		/// <summary>
		/// The main window, shown; in manual mode unless auto is asked for
		/// </summary>
		public static TelteRexForm Start(bool _Auto)
		{
			return Start(_Auto, null);
		}

		/// <summary>
		/// The same, with a look at the window before it is shown
		/// </summary>
		public static TelteRexForm Start(bool _Auto, Action<TelteRexForm> _BeforeShow)
		{
			// a test that failed left its window open
			if (TelteRexApp.m_TelteRexForm != null)
				Quit(TelteRexApp.m_TelteRexForm);
			TelteRexForm form = new TelteRexForm();
			// Manual mode is set before Show, so it holds from the window's start.
			if (!_Auto)
				form.m_WiFiTab.NeverRoamMode();
			// The hook runs before Show so that handlers attached there catch the first texts the
			// window sets.
			if (_BeforeShow != null)
				_BeforeShow(form);
			form.Show();
			Pump(delegate { return form.IsHandleCreated; }, "window shown");
			return form;
		}

		public static TelteRexForm Start(string _Networks, bool _WiFiOn, bool _Auto)
		{
			Prepare(_Networks, _WiFiOn);
			return Start(_Auto);
		}

		public static void Quit(TelteRexForm _Form)
		{
			if (!_Form.IsDisposed)
				_Form.Close();
			Application.DoEvents();
		}

		/// <summary>
		/// Processes the window's messages until the condition holds
		/// </summary>
		public static void Pump(Func<bool> _Condition, string _What)
		{
			Stopwatch watch = Stopwatch.StartNew();
			// The condition is checked before any pumping, so one that already holds returns at
			// once. The assert fails the test after 15 s.
			while (!_Condition())
			{
				Assert.True(watch.ElapsedMilliseconds < 15000, "timed out waiting for: " + _What);
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		/// <summary>
		/// Lets the window process what is pending
		/// </summary>
		public static void Settle()
		{
			// At least 300 ms: 30 rounds of messages, 10 ms apart.
			for (int i = 0; i < 30; i++)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		/// <summary>
		/// The next modal dialog that has a button or menu item with this text gets it clicked;
		/// the texts of the dialogs answered are added to _Seen
		/// </summary>
		public static void Answer(string _Text, System.Collections.Generic.List<string> _Seen)
		{
			Answer(_Text, _Seen, null);
		}

		/// <summary>
		/// The same, typing _Type into the dialog's text box first
		/// </summary>
		public static void Answer(string _Text, System.Collections.Generic.List<string> _Seen, string _Type)
		{
			// A Windows Forms timer ticks on this thread while a modal dialog's own loop pumps
			// messages. So Answer must be called before the action that opens the dialog, which
			// blocks until the dialog closes.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					// The text goes into every text box of every modal form on each tick, before a
					// button is looked for.
					if (_Type != null && form.Modal)
						foreach (Control control in form.Controls)
							if (control is TextBox)
								control.Text = _Type;
					if (form.Modal && form.Visible && Click(form, form.Menu == null ? null : form.Menu.MenuItems, form.Controls, _Text, _Seen))
					{
						// The timer is disposed after the first click, so one call answers one
						// dialog only.
						timer.Dispose();
						return;
					}
				}
			};
			timer.Start();
		}

		private static bool Click(Form _Form, Menu.MenuItemCollection _Items, Control.ControlCollection _Controls, string _Text, System.Collections.Generic.List<string> _Seen)
		{
			// Menu items are looked for first, by their exact text. Buttons match with the "&" of
			// their mnemonic removed and are searched depth first through nested controls.
			if (_Items != null)
			{
				foreach (MenuItem item in _Items)
				{
					if (item.Text == _Text)
					{
						Seen(_Form, _Seen);
						item.PerformClick();
						return true;
					}
				}
			}
			foreach (Control control in _Controls)
			{
				if (control is Button && control.Text.Replace("&", "") == _Text)
				{
					Seen(_Form, _Seen);
					((Button)control).PerformClick();
					return true;
				}
				if (Click(_Form, null, control.Controls, _Text, _Seen))
					return true;
			}
			return false;
		}

		private static void Seen(Form _Form, System.Collections.Generic.List<string> _Seen)
		{
			// A form without this private field adds an empty message. With _Seen null nothing is
			// recorded, but the click still happens.
			FieldInfo message = _Form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			if (_Seen != null)
				_Seen.Add(_Form.Text + ": " + (message == null ? string.Empty : message.GetValue(_Form)) + AllText(_Form.Controls));
		}

		private static string AllText(Control.ControlCollection _Controls)
		{
			string text = string.Empty;
			foreach (Control control in _Controls)
				text += control.Text + " " + AllText(control.Controls);
			return text;
		}

		/// <summary>
		/// A private member of the form or one of its parts
		/// </summary>
		public static T Get<T>(object _Obj, string _Name)
		{
			// GetField gives null for an unknown name, which throws here. Private fields declared
			// on a base type are not found with these flags.
			return (T)_Obj.GetType().GetField(_Name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(_Obj);
		}

		public static void Call(object _Obj, string _Name, params object[] _Args)
		{
			// The first method with this name and number of parameters is invoked. With none,
			// nothing happens and no error is raised. Exceptions arrive wrapped in
			// TargetInvocationException.
			foreach (MethodInfo method in _Obj.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance))
			{
				if (method.Name == _Name && method.GetParameters().Length == _Args.Length)
				{
					method.Invoke(_Obj, _Args);
					return;
				}
			}
		}

		public static string Lines(ListBox _ListBox)
		{
			string lines = string.Empty;
			foreach (object line in _ListBox.Items)
				lines += line + "\n";
			return lines;
		}

		/// <summary>
		/// What the native stand-in prints (the notifications) while the action runs
		/// </summary>
		public static string Printed(Action _Action)
		{
			string file = Path.GetTempFileName();
			// File descriptor 1 is standard output. It is saved, pointed at the temp file and
			// restored in finally, so native writes land in the file. GetTempFileName has already
			// created the file, so open needs no create flag.
			int saved = dup(1);
			int target = open(file, 1 /* O_WRONLY */);
			dup2(target, 1);
			try
			{
				_Action();
			}
			finally
			{
				dup2(saved, 1);
				close(target);
				close(saved);
			}
			string printed = File.ReadAllText(file);
			File.Delete(file);
			return printed;
		}

		[DllImport("libc")] private static extern int dup(int _Fd);
		[DllImport("libc")] private static extern int dup2(int _Fd, int _NewFd);
		[DllImport("libc")] private static extern int open(string _Path, int _Flags);
		[DllImport("libc")] private static extern int close(int _Fd);

		public static string SpotsRows(TelteRexForm _Form)
		{
			string rows = string.Empty;
			foreach (ListViewItem item in _Form.APListView.Items)
				rows += item.SubItems[1].Text + "|" + item.SubItems[2].Text + "|" + item.SubItems[3].Text + ";";
			return rows;
		}
	}
}
