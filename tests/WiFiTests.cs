using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using Radio;
using TelteRex;
using TelteRexEngine;
using TelteRexEngine.Cmm;
using Util;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The start, the WiFi switch, the spots, connecting, the options and the tabs, from the program's start
	/// </summary>
	public class WiFiTests
	{
		/// <summary>
		/// Booleans the program stores read back as "1" or "0", as the asserts below expect. Each
		/// read opens and closes its own key.
		/// </summary>
		private static string Reg(string _Name)
		{
			RegKey regKey = new RegKey();
			string value = regKey.GetStr(_Name, string.Empty);
			regKey.Close();
			return value;
		}

		/// <summary>
		/// Written before AppDriver.Start so the program reads the value at start. The key is
		/// closed at once, so nothing stays open across a test.
		/// </summary>
		internal static void SetReg(string _Name, bool _Value)
		{
			RegKey regKey = new RegKey();
			regKey.Set(_Name, _Value);
			regKey.Close();
		}

		/// <summary>
		/// The Spots tab is shown first. Every item is compared on column 1, so any earlier
		/// selection is cleared and only rows of that name end selected. Settle lets the selection
		/// events run before the caller acts.
		/// </summary>
		internal static void Select(TelteRexForm _Form, string _Name)
		{
			_Form.TabControl.SelectedIndex = (int)TelteRexForm.TelteRexTabs.SpotsTab;
			foreach (ListViewItem item in _Form.APListView.Items)
				item.Selected = item.SubItems[1].Text == _Name;
			AppDriver.Settle();
		}

		/// <summary>
		/// OnConnect acts on the selected spot. The wait ends when the status equals _Expected
		/// exactly, and _Expected also names the wait if it fails.
		/// </summary>
		internal static void Connect(TelteRexForm _Form, string _Name, string _Expected)
		{
			Select(_Form, _Name);
			_Form.OnConnect(null, System.EventArgs.Empty);
			AppDriver.Pump(delegate { return _Form.LabelStatus.Text == _Expected; }, _Expected);
		}

		[Fact]
		public void FirstStartShowsTheEulaThenTheTabs()
		{
			AppDriver.Prepare(AppDriver.Networks, true);
			// With EulaShown false the EULA comes up during this start, so its answer is queued
			// before Start.
			SetReg("EulaShown", false);
			List<string> seen = new List<string>();
			AppDriver.Answer("Accept", seen);
			TelteRexForm form = AppDriver.Start(false);

			Assert.Contains("End User License Agreement", seen[0]);
			Assert.Equal("1", Reg("EulaShown"));
			List<string> tabs = new List<string>();
			foreach (TabPage page in form.TabControl.TabPages)
				tabs.Add(page.Text);
			Assert.Equal(new string[] { "Home", "Spots", "Options", "Dbg", "Log", "Srv" }, tabs);
			AppDriver.Quit(form);
		}

		[Fact]
		public void DecliningTheEulaAsksThenCancels()
		{
			List<string> seen = new List<string>();
			System.Type eulaForm = typeof(TelteRexForm).Assembly.GetType("TelteRex.EulaForm");
			// a EULA that is there but can't be read is not offered for accepting; the next, read, is
			AppDriver.Answer("Accept", seen);
			// FileShare.None keeps the file locked for as long as this first dialog is up.
			using (new FileStream(Globals.TelteRexPath("EULA.TXT"), FileMode.Open, FileAccess.Read, FileShare.None))
			using (Form eula = (Form)System.Activator.CreateInstance(eulaForm))
			{
				Assert.Equal(DialogResult.Cancel, eula.ShowDialog());
			}
			// The lock is gone here, so this dialog reads the file and takes the queued Accept.
			using (Form eula = (Form)System.Activator.CreateInstance(eulaForm))
			{
				Assert.Equal(DialogResult.OK, eula.ShowDialog());
			}
			// Decline answers the EULA and Yes answers the message after it. The dialog still ends
			// with Cancel.
			AppDriver.Answer("Decline", seen);
			AppDriver.Answer("Yes", seen);
			using (Form eula = (Form)System.Activator.CreateInstance(eulaForm))
			{
				Assert.Equal(DialogResult.Cancel, eula.ShowDialog());
			}
			Assert.Contains("license agreement was declined", seen[2]);
		}

		[Fact]
		public void WithoutEulaFileTheProgramExits()
		{
			// This directory gets only the files listed below, so no EULA.TXT is there.
			string dir = Path.Combine(Path.GetTempPath(), "TelteRexNoEula");
			Directory.CreateDirectory(dir);
			AppDriver.Prepare(AppDriver.Networks, true);
			foreach (string file in new string[] { "TelteRex.exe", "TelteRex.exe.config", "Prot.dll", "libtelterexstubs.so", RadioDevice.NetworksFile })
				File.Copy(Globals.TelteRexPath(file), Path.Combine(dir, file), true);
			SetReg("EulaShown", false);

			// It runs as its own process because the program exits instead of showing a window.
			Process app = Process.Start(new ProcessStartInfo("mono", Path.Combine(dir, "TelteRex.exe")) { UseShellExecute = false });
			// The wait is 30 s. A hung process is killed so it does not outlive the test, and the
			// assert below still fails.
			bool exited = app.WaitForExit(30000);
			if (!exited)
				app.Kill();
			Assert.True(exited);
			Assert.Equal("0", Reg("EulaShown"));
		}

		[Fact]
		public void WiFiIsSwitchedFromHomeAndAtStartAsTheOptionsSay()
		{
			AppDriver.Prepare(AppDriver.Networks, false);
			TelteRexForm form = AppDriver.Start(false);
			Assert.False(RadioDevice.PowerOn);
			Assert.Contains("turned off", form.LabelStatus.Text);

			form.m_WiFiTab.OnWiFiOnOff(form.PicBoxWiFiOnOff, System.EventArgs.Empty);
			Assert.True(RadioDevice.PowerOn);
			// in manual mode too the Today screen leaves WiFi Off at once
			Assert.Equal(TelteRex.Resources.Strings.LookingForInet, Reg("TelteRexToday"));
			// AppDriver.Networks gives 4 spots. This count is awaited throughout the tests.
			AppDriver.Pump(delegate { return form.APListView.Items.Count == 4; }, "spots after WiFi on");
			// off and on again in auto mode, with wake-ups while off: Home ends in the WiFi-on state
			form.CheckBoxWiFiSuspend.CheckState = CheckState.Checked;
			form.m_WiFiTab.OnAutoManual(form.PicBoxAutoManual, System.EventArgs.Empty);
			AppDriver.Pump(delegate { return form.LabelStatus.Text == "CityCafe (Verified AP)"; }, "auto connect");
			// The connection's events finish before WiFi goes off.
			AppDriver.Settle();
			form.m_WiFiTab.OnWiFiOnOff(form.PicBoxWiFiOnOff, System.EventArgs.Empty);
			// the window is busy: the wake-up's data waits for it while WiFi goes on again
			System.Threading.Thread.Sleep(500);
			// WiFi goes on again while the wake-up's data is still pending.
			form.m_WiFiTab.OnWiFiOnOff(form.PicBoxWiFiOnOff, System.EventArgs.Empty);
			AppDriver.Pump(delegate { return form.LabelStatus.Text == "CityCafe (Verified AP)"; }, "auto connect after WiFi on");
			Assert.True(form.PicBoxAutoManual.Enabled);
			Assert.Equal(TelteRex.Resources.Strings.RefreshList, form.ButtonRefresh.Text);
			form.m_WiFiTab.OnWiFiOnOff(form.PicBoxWiFiOnOff, System.EventArgs.Empty);
			Assert.False(RadioDevice.PowerOn);
			AppDriver.Quit(form);

			// turn on when started
			AppDriver.Prepare(AppDriver.Networks, false);
			SetReg("TurnOnStartup", true);
			form = AppDriver.Start(false);
			Assert.True(RadioDevice.PowerOn);
			// When WiFi is turned on at start, the prompt option is disabled, because there is
			// nothing to ask.
			Assert.False(form.CheckBoxPromptWiFiOn.Enabled);
			AppDriver.Quit(form);

			// ask
			AppDriver.Prepare(AppDriver.Networks, false);
			SetReg("PromptOnStartup", true);
			List<string> seen = new List<string>();
			AppDriver.Answer("Yes", seen);
			form = AppDriver.Start(false);
			Assert.Contains("Turn Wi-Fi On", seen[0]);
			Assert.True(RadioDevice.PowerOn);
			AppDriver.Quit(form);
		}

		[Fact]
		public void WithoutAdapterTheProgramSaysSoAndQuits()
		{
			AppDriver.Prepare(AppDriver.Networks, true);
			// With no networks file the device has no adapter.
			File.Delete(Globals.TelteRexPath(RadioDevice.NetworksFile));
			List<string> seen = new List<string>();
			AppDriver.Answer("OK", seen);
			// The form is built directly, not through Start, because it shows the message and is
			// disposed before construction returns.
			TelteRexForm form = new TelteRexForm();

			Assert.Contains("No Wi-Fi present on this device", seen[0]);
			Assert.True(form.IsDisposed);
		}

		[Fact]
		public void SpotsAreListedAfterEachScanWithTotalsOnHome()
		{
			TelteRexForm form = AppDriver.Start(AppDriver.Networks, true, false);
			AppDriver.Pump(delegate { return form.APListView.Items.Count == 4; }, "spots listed");
			Assert.Contains("CityCafe|Strong|Open AP;", AppDriver.SpotsRows(form));
			Assert.Contains("HomeNet|Good|Locked AP;", AppDriver.SpotsRows(form));
			Assert.Equal("4 spots available, 0 internet verified", form.LabelTotalAP.Text);

			// This adds a fifth spot in the same line format. Refresh rescans, so the count goes
			// from 4 to 5.
			File.AppendAllText(Globals.TelteRexPath(RadioDevice.NetworksFile), "Library, 00-1A-2B-3C-4D-07, -66, open, , internet\n");
			form.ButtonRefresh.PerformClick();
			AppDriver.Pump(delegate { return form.APListView.Items.Count == 5; }, "refreshed list");
			Assert.Equal("5 spots available, 0 internet verified", form.LabelTotalAP.Text);
			AppDriver.Quit(form);
		}

		[Fact]
		public void SpotsAreSortedAndFiltered()
		{
			TelteRexForm form = AppDriver.Start(AppDriver.Networks, true, false);
			AppDriver.Pump(delegate { return form.APListView.Items.Count == 4; }, "spots listed");

			MenuItem quality = AppDriver.Get<MenuItem>(form, "MenuItemQualitySort");
			// The first click sorts descending. The second reverses it, and the menu text names
			// the current direction.
			quality.PerformClick();
			Assert.Equal("CityCafe|Strong|Open AP;HomeNet|Good|Locked AP;Airport|Good|Open AP;OldRouter|Low|Open AP;", AppDriver.SpotsRows(form));
			Assert.Equal("Quality Desc", quality.Text);
			quality.PerformClick();
			Assert.StartsWith("OldRouter|", AppDriver.SpotsRows(form));
			Assert.Equal("Quality Asc", quality.Text);

			AppDriver.Get<MenuItem>(form, "MenuItemNameSort").PerformClick();
			Assert.StartsWith("Airport|", AppDriver.SpotsRows(form));
			AppDriver.Get<MenuItem>(form, "MenuItemStatusSort").PerformClick();
			// Locked spots come before open ones. Within one status the rows stay in name order.
			Assert.Equal("HomeNet|Good|Locked AP;Airport|Good|Open AP;CityCafe|Strong|Open AP;OldRouter|Low|Open AP;", AppDriver.SpotsRows(form));

			// The filters stack. Strong drops only the Low spot (Airport is Good and stays), and
			// Free then drops the locked HomeNet.
			form.MenuItemStrongAP.PerformClick();
			Assert.DoesNotContain("OldRouter", AppDriver.SpotsRows(form));
			form.MenuItemFreeAP.PerformClick();
			Assert.Equal("Airport|Good|Open AP;CityCafe|Strong|Open AP;", AppDriver.SpotsRows(form));
			AppDriver.Quit(form);
		}

		[Fact]
		public void ConnectsByHandToOpenAndLockedSpots()
		{
			TelteRexForm form = AppDriver.Start(AppDriver.Networks, true, false);
			AppDriver.Pump(delegate { return form.APListView.Items.Count == 4; }, "spots listed");
			// a disconnect reported while none is connected names no spot
			Assert.DoesNotContain("Disconnected from", AppDriver.Printed(delegate { form.SendEvent(Engine2GUIMsg.EngineAPDisconnected, null); }));
			List<string> states = new List<string>();
			// Every status text is recorded, because the intermediate ones are gone before Pump
			// sees the final one.
			form.LabelStatus.TextChanged += delegate { states.Add(form.LabelStatus.Text); };

			Connect(form, "CityCafe", "CityCafe (Verified AP)");
			Assert.Contains("Attempting to connect to CityCafe", states);
			Assert.Contains("Verifying CityCafe", states);
			// 28 characters is exactly "CityCafe|Strong|Verified AP;": 8+1+6+1+11+1. So the
			// connected spot is the first row.
			Assert.Equal("CityCafe|Strong|Verified AP;", AppDriver.SpotsRows(form).Substring(0, 28));

			List<string> seen = new List<string>();
			// Connect on the spot already connected asks to disconnect, and Yes does it.
			AppDriver.Answer("Yes", seen);
			Select(form, "CityCafe");
			form.OnConnect(null, System.EventArgs.Empty);
			AppDriver.Pump(delegate { return !Engine.IsConnected && form.LabelStatus.Text == "Disconnected"; }, "disconnected");
			Assert.Contains("disconnection required", seen[0]);

			// a locked spot: an empty key is refused, a wrong one fails, the right one connects
			AppDriver.Answer("OK", seen, string.Empty);
			AppDriver.Answer("OK", seen);
			Select(form, "HomeNet");
			form.OnConnect(null, System.EventArgs.Empty);
			Assert.Contains("Secured network requires password.", seen[2]);

			AppDriver.Answer("OK", seen, "wrong");
			Select(form, "HomeNet");
			form.OnConnect(null, System.EventArgs.Empty);
			// A failed key shows as the last log line, so the wait is on the log, not the status.
			AppDriver.Pump(delegate { return form.ListBoxLog.Items.Count > 0 && form.ListBoxLog.Items[form.ListBoxLog.Items.Count - 1].ToString().EndsWith("Could not associate with HomeNet"); }, "failure");
			AppDriver.Settle();
			Assert.False(Engine.IsConnected);

			AppDriver.Answer("OK", seen, "home1234");
			Select(form, "HomeNet");
			form.OnConnect(null, System.EventArgs.Empty);
			AppDriver.Pump(delegate { return form.LabelStatus.Text == "HomeNet (Verified AP)"; }, "HomeNet connected");

			// Enter Key on the cached locked spot
			AppDriver.Answer("Yes", seen);
			Select(form, "HomeNet");
			form.OnConnect(null, System.EventArgs.Empty);
			// The cached key is kept after disconnecting, which is what gives the menu its Enter
			// Key item.
			AppDriver.Pump(delegate { return !Engine.IsConnected; }, "disconnected");
			AppDriver.Settle();
			Select(form, "HomeNet");
			// The menu is rebuilt on show. Item 1 is Enter Key only for a spot with a cached key.
			form.m_SpotsTab.OnAPListMenuShown(null, System.EventArgs.Empty);
			Assert.Equal("[Enter Key]:", form.APListMenu.MenuItems[1].Text);
			AppDriver.Answer("OK", seen, "home1234");
			form.APListMenu.MenuItems[1].PerformClick();
			AppDriver.Pump(delegate { return form.LabelStatus.Text == "HomeNet (Verified AP)"; }, "HomeNet connected with Enter Key");

			// WiFi off: Connect asks to turn it on, and the window ends as WiFi switched on from Home
			form.m_WiFiTab.OnWiFiOnOff(form.PicBoxWiFiOnOff, System.EventArgs.Empty);
			AppDriver.Answer("Yes", seen);
			Select(form, "CityCafe");
			form.OnConnect(null, System.EventArgs.Empty);
			// The prompt is the last message seen.
			Assert.Contains("Turn Wi-Fi On", seen[seen.Count - 1]);
			AppDriver.Pump(delegate { return form.LabelStatus.Text == "CityCafe (Verified AP)"; }, "CityCafe connected after WiFi on");
			Assert.Equal(TelteRex.Resources.Strings.RefreshList, form.ButtonRefresh.Text);
			Assert.True(form.MenuItemRepair.Enabled);
			AppDriver.Quit(form);
		}

		[Fact]
		public void PowerSliderSetsTheScanPeriodAndIsKept()
		{
			TelteRexForm form = AppDriver.Start(AppDriver.Networks, true, false);
			AppDriver.Call(form, "SliderPowerValueChanged", form.PicBoxSlider, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
			Assert.Equal(ModeOfOperation.LowPower, Engine.Cmm.OperationMode);
			AppDriver.Call(form, "SliderPowerValueChanged", form.PicBoxSlider, new MouseEventArgs(MouseButtons.Left, 1, 230, 10, 0));
			Assert.Equal(ModeOfOperation.HighPower, Engine.Cmm.OperationMode);
			// a slider width that three does not divide: its right edge is high power still
			form.PicBoxSlider.Width = 241;
			AppDriver.Call(form, "SliderPowerValueChanged", form.PicBoxSlider, new MouseEventArgs(MouseButtons.Left, 1, 240, 10, 0));
			Assert.Equal(ModeOfOperation.HighPower, Engine.Cmm.OperationMode);
			AppDriver.Quit(form);

			// No Prepare here, so the mode saved by the previous run is read back at start.
			form = AppDriver.Start(false);
			Assert.Equal(ModeOfOperation.HighPower, form.m_WiFiTab.PowerOperMode);
			Assert.Equal(ModeOfOperation.HighPower, Engine.Cmm.OperationMode);
			AppDriver.Quit(form);
		}

		[Fact]
		public void OptionsAreAppliedSavedAndRestored()
		{
			TelteRexForm form = AppDriver.Start(AppDriver.Networks, true, false);
			// The fix file is written before GPS is checked so the first fix is read from it.
			File.WriteAllText(Globals.TelteRexPath("GpsFix.txt"), "32.08, 34.78");
			form.CheckBoxSounds.CheckState = CheckState.Checked;
			form.CheckBoxWiFiSuspend.CheckState = CheckState.Checked;
			form.CheckBoxTurnWiFiOn.CheckState = CheckState.Checked;
			form.CheckBoxGPS.CheckState = CheckState.Checked;
			form.TurnWiFiCheck.Checked = true;
			form.ComboBoxApps.Text = "/usr/bin/true";
			// CheckBoxSounds disables sounds. It is stored as DisableSounds = "1".
			Assert.False(Engine.Cmm.PlaySounds);
			Assert.True(Engine.Cmm.CheckWiFiOnSuspend);
			Assert.False(form.CheckBoxPromptWiFiOn.Enabled);
			AppDriver.Pump(delegate { return form.ListBoxLog.Items.Count > 0 && form.ListBoxLog.Items[form.ListBoxLog.Items.Count - 1].ToString().EndsWith("GPS fix: 32.08, 34.78"); }, "GPS fix logged");

			form.TabControl.SelectedIndex = (int)TelteRexForm.TelteRexTabs.OptionsTab;
			// OnConnect acts on the current tab. On Options it saves them, and on Dbg it lists the
			// cache in the log.
			form.OnConnect(null, System.EventArgs.Empty);
			Assert.Equal("1", Reg("DisableSounds"));
			Assert.Equal("/usr/bin/true", Reg("AppToRun"));
			AppDriver.Quit(form);
			// Quitting switches WiFi off. The next start turns it on again only because the saved
			// option says so.
			Assert.False(RadioDevice.PowerOn);

			form = AppDriver.Start(false);
			Assert.True(form.CheckBoxSounds.Checked);
			Assert.True(form.CheckBoxWiFiSuspend.Checked);
			Assert.True(form.TurnWiFiCheck.Checked);
			Assert.Equal("/usr/bin/true", form.ComboBoxApps.Text);
			Assert.True(RadioDevice.PowerOn);

			// the program launched when connected
			string script = Globals.TelteRexPath("launched.sh");
			string marker = Globals.TelteRexPath("launched");
			File.Delete(marker);
			File.WriteAllText(script, "#!/bin/sh\ntouch '" + marker + "'\n");
			// The script must be executable to be launched. The wait makes sure the bit is set
			// before connecting.
			Process.Start("chmod", "+x " + script).WaitForExit();
			AppDriver.Get<CheckBox>(form, "CheckBoxLaunchApp").Checked = true;
			form.ComboBoxApps.Text = script;
			AppDriver.Pump(delegate { return form.APListView.Items.Count == 4; }, "spots listed");
			Connect(form, "CityCafe", "CityCafe (Verified AP)");
			AppDriver.Pump(delegate { return File.Exists(marker); }, "program launched");
			AppDriver.Quit(form);
			// Removed so later starts have no GPS fix file.
			File.Delete(Globals.TelteRexPath("GpsFix.txt"));
		}

		[Fact]
		public void DbgTabShowsAndClearsTheCache()
		{
			TelteRexForm form = AppDriver.Start(AppDriver.Networks, true, false);
			AppDriver.Pump(delegate { return form.APListView.Items.Count == 4; }, "spots listed");
			Connect(form, "CityCafe", "CityCafe (Verified AP)");
			AppDriver.Pump(delegate { return form.CacheListView.Items.Count == 4; }, "cache list");
			ListViewItem cafe = null;
			foreach (ListViewItem item in form.CacheListView.Items)
				if (item.Text == "CityCafe")
					cafe = item;
			// The columns are name, signal, address and four flags, in that order.
			Assert.Equal(new string[] { "CityCafe", "-48", "00-1A-2B-3C-4D-01", "T", "F", "0", "F" },
				new string[] { cafe.Text, cafe.SubItems[1].Text, cafe.SubItems[2].Text, cafe.SubItems[3].Text, cafe.SubItems[4].Text, cafe.SubItems[5].Text, cafe.SubItems[6].Text });

			form.TabControl.SelectedIndex = (int)TelteRexForm.TelteRexTabs.DebugTab;
			form.OnConnect(null, System.EventArgs.Empty);
			Assert.Contains("00-1A-2B-3C-4D-01 CityCafe -48 False True False False", AppDriver.Lines(form.ListBoxLog));

			List<string> seen = new List<string>();
			AppDriver.Answer("Yes", seen);
			form.ButtonClearCache.PerformClick();
			Assert.Contains("Reset passwords?", seen[0]);
			// Yes to the reset empties the connect cache file.
			Assert.Empty(File.ReadAllLines(SpotList.ConnectCacheFile));
			AppDriver.Quit(form);
		}

		[Fact]
		public void LogTabsShowPauseSaveAndClear()
		{
			TelteRexForm form = AppDriver.Start(AppDriver.Networks, true, false);
			AppDriver.Pump(delegate { return AppDriver.Lines(form.ListBoxSrvLog).Contains("<- login"); }, "server log lines");
			Engine.ShowCacheFiles();
			form.SendEvent(Engine2GUIMsg.EngineLogUpdated, "line from the engine");
			Assert.EndsWith("line from the engine", form.ListBoxLog.Items[form.ListBoxLog.Items.Count - 1].ToString());
			form.TabControl.SelectedIndex = (int)TelteRexForm.TelteRexTabs.LogTab;
			form.ListBoxLog.SelectedIndex = 0;
			Assert.Equal(form.ListBoxLog.Items[0].ToString(), AppDriver.Get<TextBox>(form, "TextBoxLog").Text);

			form.ButtonPause.PerformClick();
			Assert.Equal("Play", form.ButtonPause.Text);
			int count = form.ListBoxLog.Items.Count;
			Engine.ShowCacheFiles();
			// No lines are added while paused.
			Assert.Equal(count, form.ListBoxLog.Items.Count);
			form.ButtonPause.PerformClick();
			Assert.Equal("Pause", form.ButtonPause.Text);
			Engine.ShowCacheFiles();
			Assert.True(form.ListBoxLog.Items.Count > count);

			form.OnSave(null, System.EventArgs.Empty);
			// The saved file has one line per list item.
			Assert.Equal(form.ListBoxLog.Items.Count, File.ReadAllLines(Globals.TelteRexDataPath("TelteRexLog.txt")).Length);
			form.OnClear(null, System.EventArgs.Empty);
			Assert.Empty(form.ListBoxLog.Items);

			form.TabControl.SelectedIndex = (int)TelteRexForm.TelteRexTabs.SrvTab;
			// On the Srv tab, Save writes the server log.
			form.OnSave(null, System.EventArgs.Empty);
			Assert.Contains("<- login", File.ReadAllText(Globals.TelteRexDataPath("ServerLog.txt")));
			AppDriver.Quit(form);
		}

		[Fact]
		public void AboutRepairAndQuit()
		{
			TelteRexForm form = AppDriver.Start(AppDriver.Networks, true, false);
			AppDriver.Pump(delegate { return form.APListView.Items.Count == 4; }, "spots listed");
			List<string> seen = new List<string>();
			AppDriver.Answer("OK", seen);
			AppDriver.Call(form, "OnAbout", null, System.EventArgs.Empty);
			Assert.Contains("TelteRex\nVersion 1.0.0.0", seen[0]);

			Connect(form, "CityCafe", "CityCafe (Verified AP)");
			form.MenuItemRepair.PerformClick();
			AppDriver.Pump(delegate { return form.LabelStatus.Text == "Disconnected"; }, "repair drops the connection");
			AppDriver.Settle();
			Assert.True(RadioDevice.PowerOn);

			AppDriver.Get<MenuItem>(form, "MenuItemNameSort").PerformClick();
			// Ctrl+Q quits. On quit the Today text is reset and the name sort is stored as
			// SortType "0".
			AppDriver.Call(form, "OnKeyDown", form, new KeyEventArgs(Keys.Q | Keys.Control));
			AppDriver.Settle();
			Assert.True(form.IsDisposed);
			Assert.Equal("Click to activate TelteRex", Reg("TelteRexToday"));
			Assert.Equal("0", Reg("SortType"));
		}
	}
}
