using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using Radio;
using TelteRex;
using TelteRexEngine;
using Util;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Auto mode, the WiFi-off wake-ups and the engine's background events, from the program's start
	/// </summary>
	public class AutoModeTests
	{
		/// <summary>
		/// Both are stronger than the CityCafe line added below (-50 and -55 against -70), and
		/// neither gets internet.
		/// </summary>
		private const string Failing =
			"Airport, 00-1A-2B-3C-4D-02, -50, open, , captive\n" +
			"OldRouter, 00-1A-2B-3C-4D-05, -55, open, , none\n";

		private static List<string> Record(Control _Control)
		{
			List<string> texts = new List<string>();
			// Only changes made after attaching are recorded, which is why the tests attach it
			// before Show.
			_Control.TextChanged += delegate { texts.Add(_Control.Text); };
			return texts;
		}

		[Fact]
		public void AutoModeConnectsToTheVerifiedSpotFirst()
		{
			AppDriver.Prepare(AppDriver.Networks, true);
			// A cached HomeNet line that carries its key. Auto mode must choose it ahead of the
			// stronger open CityCafe (-48 against -58).
			File.WriteAllText(SpotList.ConnectCacheFile, "00-1A-2B-3C-4D-03\tHomeNet\t-58\tTrue\tTrue\tFalse\tFalse\thome1234\n");
			List<string> states = null;
			TelteRexForm form = AppDriver.Start(true, delegate(TelteRexForm _Form) { states = Record(_Form.LabelStatus); });

			AppDriver.Pump(delegate { return form.LabelStatus.Text == "HomeNet (Verified AP)"; }, "connected to HomeNet");
			// FindAll keeps the order of the changes, so the first three HomeNet states are
			// checked in sequence.
			Assert.Equal(new string[] { "Attempting to connect to HomeNet", "Associated HomeNet", "Verifying HomeNet" },
				states.FindAll(delegate(string _State) { return _State.EndsWith(" HomeNet"); }).GetRange(0, 3));
			Assert.DoesNotContain("Attempting to connect to CityCafe", states);
			AppDriver.Quit(form);
		}

		[Fact]
		public void AutoModeSkipsCaptiveAndDeadSpotsAndCachesWhatItLearned()
		{
			TelteRexForm form = AppDriver.Start(Failing + "CityCafe, 00-1A-2B-3C-4D-01, -70, open, , internet\n", true, true);
			AppDriver.Pump(delegate { return form.LabelStatus.Text == "CityCafe (Verified AP)"; }, "connected to CityCafe");
			// Three rows: every spot stays listed, and Airport at -50 shows as Strong and as a hot
			// spot.
			AppDriver.Pump(delegate { return form.APListView.Items.Count == 3 && AppDriver.SpotsRows(form).Contains("Airport|Strong|Hot Spot AP"); }, "captive portal shown");
			AppDriver.Quit(form);

			// The cache is read after Quit, so it is expected to be written by the time the window
			// has closed.
			string cache = File.ReadAllText(SpotList.ConnectCacheFile);
			Assert.Contains("Airport\t-50\tFalse\tFalse\tTrue\tTrue\t", cache);
			Assert.Contains("OldRouter\t-55\tFalse\tFalse\tFalse\tTrue\t", cache);
			Assert.Contains("CityCafe\t-70\tFalse\tTrue\tFalse\tFalse\t", cache);
		}

		[Fact]
		public void WhenEverySpotFailsWiFiOffIsSuggestedOnce()
		{
			AppDriver.Prepare(Failing, true);
			int suggestions = 0;
			TelteRexForm form = AppDriver.Start(true, delegate(TelteRexForm _Form)
			{
				// The original delegate is kept and still called, only counted. SetValue looks
				// among non-public fields only.
				CMMSuggestWiFiOff suggest = AppDriver.Get<CMMSuggestWiFiOff>(_Form, "m_CMMSuggestWiFiOff");
				_Form.GetType().GetField("m_CMMSuggestWiFiOff", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.SetValue(_Form, new CMMSuggestWiFiOff(delegate { suggestions++; suggest(); }));
			});
			AppDriver.Pump(delegate { return suggestions == 1; }, "suggestion");
			// Two more wake-ups, each waited for until it rescans the two spots, must not bring a
			// second suggestion.
			for (int i = 0; i < 2; i++)
			{
				Engine.Cmm.DeviceWoke();
				AppDriver.Pump(delegate { return form.APListView.Items.Count == 2; }, "scan");
				AppDriver.Settle();
			}
			Assert.Equal(1, suggestions);
			Assert.False(Engine.IsConnected);
			AppDriver.Quit(form);
		}

		[Fact]
		public void WiFiOffWakeUpsCountTheSpotsOnlyWithTheOption()
		{
			AppDriver.Prepare(AppDriver.Networks, false);
			// Set after Prepare, which turns this option off.
			WiFiTests.SetReg("CheckWiFiSuspended", true);
			TelteRexForm form = AppDriver.Start(false);
			// RadioDevice lists nothing while the power is off. So four spots counted here mean
			// the wake-up had the radio on for its scan, and the radio is off again afterwards.
			AppDriver.Pump(delegate { return form.LabelTotalAP.Text == "4 spots available, 0 internet verified"; }, "wake-up totals");
			Assert.StartsWith("Last wake up: 0 mins", form.LabelSignal.Text);
			Assert.False(RadioDevice.PowerOn);

			form.CheckBoxWiFiSuspend.CheckState = CheckState.Unchecked;
			// A fifth spot that only a wake-up counting spots would find.
			File.AppendAllText(Globals.TelteRexPath(RadioDevice.NetworksFile), "Library, 00-1A-2B-3C-4D-07, -66, open, , internet\n");
			Engine.Cmm.DeviceWoke();
			// Nothing should change, so there is no condition to pump for. The sleep and Settle
			// give the wake-up time to act.
			System.Threading.Thread.Sleep(500);
			AppDriver.Settle();
			Assert.Equal("4 spots available, 0 internet verified", form.LabelTotalAP.Text);
			AppDriver.Quit(form);
		}

		[Fact]
		public void RadioSwitchedOutsideUpdatesHomeAndLosingTheAdapterQuits()
		{
			TelteRexForm form = AppDriver.Start(AppDriver.Networks, false, false);
			Assert.Equal("Turn on Wi-Fi or move within range of an AP to start TelteRex action.", form.ButtonRefresh.Text);
			RadioDevice.PowerOn = true;
			Engine.Cmm.DeviceWoke();
			AppDriver.Pump(delegate { return form.ButtonRefresh.Text == "Refresh list" && form.APListView.Items.Count == 4; }, "WiFi on from outside");

			// Without the networks file RadioDevice reports no adapter present.
			File.Delete(Globals.TelteRexPath(RadioDevice.NetworksFile));
			Engine.Cmm.DeviceWoke();
			AppDriver.Pump(delegate { return form.IsDisposed; }, "program ends");
		}

		[Fact]
		public void CradleWithTheAdapterOffShowsTheActiveSyncNotification()
		{
			AppDriver.Prepare(AppDriver.Networks, false);
			RegKey regKey = new RegKey();
			// Set after Prepare, which stores 1.
			regKey.Set("PowerMode", 2);
			regKey.Close();
			// A separate process, so that its standard output can be read line by line.
			ProcessStartInfo start = new ProcessStartInfo("mono", Globals.TelteRexPath("TelteRex.exe"));
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			List<string> output = new List<string>();
			using (Process app = Process.Start(start))
			{
				// The handler runs on another thread, hence the lock. At the end of the stream
				// Data is null, which the search skips.
				app.OutputDataReceived += delegate(object _Sender, DataReceivedEventArgs _Line) { lock (output) output.Add(_Line.Data); };
				app.BeginOutputReadLine();
				Func<string, bool> printed = delegate(string _Text)
				{
					Stopwatch watch = Stopwatch.StartNew();
					while (watch.ElapsedMilliseconds < 20000)
					{
						lock (output)
							if (output.Exists(delegate(string _Line) { return _Line != null && _Line.Contains(_Text); }))
								return true;
						System.Threading.Thread.Sleep(100);
					}
					return false;
				};
				try
				{
					Assert.True(printed("power notices go to window"));
					File.WriteAllText(Globals.TelteRexPath("Cradle"), string.Empty);
					Assert.True(printed("TelteRex is disabled while ActiveSync is connected"));
					File.Delete(Globals.TelteRexPath(RadioDevice.NetworksFile));
					Assert.True(app.WaitForExit(20000));
					Assert.Equal(0, app.ExitCode);
				}
				finally
				{
					// The process is killed and the Cradle file removed even when an assert
					// throws, so the next test starts uncradled and with no running copy.
					if (!app.HasExited)
						app.Kill();
					File.Delete(Globals.TelteRexPath("Cradle"));
				}
			}
		}

		[Fact]
		public void NotificationMessagesReachAutoModeWiFiOffAndWakeUp()
		{
			AppDriver.Prepare(AppDriver.Networks, true);
			RegKey regKey = new RegKey();
			regKey.Set("PowerMode", 0);	// 30 s between scans: only the wake-up scans sooner
			regKey.Close();
			TelteRexForm form = AppDriver.Start(false);
			AppDriver.Pump(delegate { return form.APListView.Items.Count == 4; }, "spots listed");
			AppDriver.Settle();
			// the user's answers to the notifications, and the power manager's notice
			Action<string> post = delegate(string _Command) { File.WriteAllText(Globals.TelteRexPath("Notification"), _Command + "\n"); };

			// Five spots must be listed within Pump's 15 s, less than the 30 s between regular
			// scans, so only the wake-up scan can list the Library.
			File.AppendAllText(Globals.TelteRexPath(RadioDevice.NetworksFile), "Library, 00-1A-2B-3C-4D-07, -66, open, , internet\n");
			post("1003");
			AppDriver.Pump(delegate { return form.APListView.Items.Count == 5; }, "scan after wake-up");
			post("1001");
			AppDriver.Pump(delegate { return form.LabelStatus.Text == "CityCafe (Verified AP)"; }, "auto connect");
			post("1002");
			AppDriver.Pump(delegate { return !RadioDevice.PowerOn; }, "WiFi off");
			Assert.Equal("TelteRex can't discover open access points when Wi-Fi is turned off.", form.LabelStatus.Text);
			AppDriver.Quit(form);
		}
	}
}
