using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

using CommEngine;
using Prot;
using Prot.Enums;
using Radio;
using services;
using SolveTo;
using TelteRex;
using TelteRexEngine;
using Util;
using WiFi;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The server session, from the program's start, and the protocol requests it sends
	/// </summary>
	public class ServerTests
	{
		private static TelteRexForm StartAsNewClient(List<string> _Texts)
		{
			return StartAsNewClient(_Texts, AppDriver.Networks);
		}

		private static TelteRexForm StartAsNewClient(List<string> _Texts, string _Networks)
		{
			AppDriver.Prepare(_Networks, true);
			// Without these files the start registers anew.
			foreach (string file in new string[] { Profs.Client.ClientProfsFileName, Profs.ProfsFileName, Globals.TelteRexPath("Guest.xml") })
				File.Delete(file);
			// Profs is static, so the previous test's client and user are also reset to the guest
			// in memory.
			Profs.Client.CurrClientID = BaseParams.InitCfg.UnknownClientID;
			Profs.UserFile = BaseParams.InitCfg.GuestUserName;
			Profs.User.CurrUserName = BaseParams.InitCfg.GuestUserName;
			Profs.User.CurrPswd = BaseParams.InitCfg.GuestPswd;
			return AppDriver.Start(false, delegate(TelteRexForm _Form)
			{
				// Attached before Show, so texts[0] is the first text.
				_Form.LabelSrvrData.TextChanged += delegate { _Texts.Add(_Form.LabelSrvrData.Text); };
			});
		}

		[Fact]
		public void StartRegistersAndLogsInAsGuestOnceAcrossRestarts()
		{
			List<string> texts = new List<string>();
			TelteRexForm form = StartAsNewClient(texts);
			AppDriver.Pump(delegate { return form.LabelSrvrData.Text == "Welcome Guest"; }, "guest login");
			Assert.Equal("Connecting as Guest", texts[0]);
			Assert.Equal("Login", form.BtnLogin.Text);
			// the button belongs to the window's thread, where the clicks arrive
			Assert.False(form.BtnLogin.InvokeRequired);
			Assert.Contains("-> registration", AppDriver.Lines(form.ListBoxSrvLog));
			int clientID = Profs.Client.CurrClientID;
			Assert.NotEqual(BaseParams.InitCfg.UnknownClientID, clientID);
			AppDriver.Quit(form);

			// Only the ID in memory is reset. The profile files of the first run remain, so the
			// second start takes the ID from them and does not register again.
			Profs.Client.CurrClientID = BaseParams.InitCfg.UnknownClientID;
			form = AppDriver.Start(false);
			AppDriver.Pump(delegate { return form.LabelSrvrData.Text == "Welcome Guest"; }, "guest login again");
			Assert.Equal(clientID, Profs.Client.CurrClientID);
			Assert.DoesNotContain("-> registration", AppDriver.Lines(form.ListBoxSrvLog));
			AppDriver.Quit(form);
		}

		[Fact]
		public void UsersLogInAndOutAndAWrongPasswordFallsBackToGuest()
		{
			List<string> texts = new List<string>();
			TelteRexForm form = StartAsNewClient(texts);
			AppDriver.Pump(delegate { return form.LabelSrvrData.Text == "Welcome Guest"; }, "guest login");

			int height = form.TabControl.Height;
			form.BtnLogin.PerformClick();
			Assert.True(form.PnlSrvrLogin.Visible);
			Assert.Equal("Cancel", form.BtnLogin.Text);
			// the user field has the focus: the soft keyboard takes the bottom of the screen
			Assert.Equal(height - form.InputPanel.Bounds.Height, form.TabControl.Height);
			form.TabControl.Focus();
			Assert.Equal(height, form.TabControl.Height);
			form.BtnLogin.PerformClick();
			Assert.False(form.PnlSrvrLogin.Visible);
			Assert.Equal("Login", form.BtnLogin.Text);

			form.BtnLogin.PerformClick();
			form.TxtBxUser.Text = "alice";
			Assert.False(form.BtnAccept.Enabled);
			form.TxtBxPswd.Text = "wonderland";
			Assert.True(form.BtnAccept.Enabled);
			form.BtnAccept.PerformClick();
			AppDriver.Pump(delegate { return form.LabelSrvrData.Text == "alice"; }, "alice logged in");
			Assert.Equal("Logout", form.BtnLogin.Text);
			Assert.Equal(100, Profs.User.CurrUserID);

			form.BtnLogin.PerformClick();
			AppDriver.Pump(delegate { return form.LabelSrvrData.Text == "Welcome Guest"; }, "logged out");

			List<string> seen = new List<string>();
			// Set before the clicks, since the error dialog blocks until it is answered.
			AppDriver.Answer("OK", seen);
			form.BtnLogin.PerformClick();
			form.TxtBxUser.Text = "alice";
			form.TxtBxPswd.Text = "wrong";
			form.BtnAccept.PerformClick();
			// seen.Count is 1 once the error dialog has been answered.
			AppDriver.Pump(delegate { return seen.Count == 1 && form.LabelSrvrData.Text == "Welcome Guest"; }, "back to guest");
			Assert.Contains("User name or password incorrect", seen[0]);
			Assert.True(Profs.User.IsGuest);
			AppDriver.Quit(form);
		}

		[Fact]
		public void ConnectingToASpotReportsToTheServer()
		{
			// a spot no other session reported
			List<string> texts = new List<string>();
			TelteRexForm form = StartAsNewClient(texts, AppDriver.Networks + "Bakery, 00-1A-2B-3C-4D-0B, -45, open, , internet\n");
			AppDriver.Pump(delegate { return form.LabelSrvrData.Text == "Welcome Guest" && form.APListView.Items.Count == 5; }, "guest login");
			WiFiTests.Connect(form, "Bakery", "Bakery (Verified AP)");
			AppDriver.Pump(delegate { return AppDriver.Lines(form.ListBoxSrvLog).Contains("<- topology: 5 spots, 1 users on spot"); }, "second topology");
			Assert.Equal("Welcome Guest, 1 User on spot", form.LabelSrvrData.Text);
			string log = AppDriver.Lines(form.ListBoxSrvLog);
			// Singleline lets ".*" cross lines, so this checks the order of the four requests in
			// the log.
			Assert.Matches(new Regex("-> connect.*-> topology.*-> reportUpdate.*-> topology", RegexOptions.Singleline), log);
			Assert.NotEqual(BaseParams.InitCfg.UnknownAccessPointID, Engine.ConnectList.Find(delegate(APInfo _AP) { return _AP.Name == "Bakery"; }).CnrID);
			AppDriver.Quit(form);
		}

		[Fact]
		public void RequestsArePreparedFromTheProfilesAndTheRadio()
		{
			List<string> texts = new List<string>();
			TelteRexForm form = StartAsNewClient(texts);
			AppDriver.Pump(delegate { return form.LabelSrvrData.Text == "Welcome Guest" && form.APListView.Items.Count == 4; }, "guest login");
			WiFiTests.Connect(form, "CityCafe", "CityCafe (Verified AP)");
			AppDriver.Pump(delegate { return Regex.Matches(AppDriver.Lines(form.ListBoxSrvLog), "<- topology").Count == 2; }, "server reports done");
			CT_MacAddr cafe = new CT_MacAddr("00-1A-2B-3C-4D-01");

			RegistrationServiceRequest registration = new RegistrationServiceRequest();
			registration.PrepareReq();
			// The registration carries the adapter's own MAC, while the login below carries the
			// associated spot's.
			Assert.Equal(new CT_MacAddr(RadioDevice.AdapterMac), registration.Req.MacAddr);
			Assert.Equal(1000, registration.Req.SwVersion.Value);
			// the service pack, none here, and not the platform's number (Unix, 4)
			Assert.Equal(0, registration.Req.OsServicePack.Value);
			// a byte a field: a build or revision past 255 does not reach the other fields
			System.Version os = System.Environment.OSVersion.Version;
			uint packed = Profs.Client.OSVersionAsUInt;
			// For example, build 300 packs as 300 & 0xFF = 44, and a revision the platform leaves
			// undefined (-1) packs as 255.
			Assert.Equal(new int[] { os.Major, os.Minor, os.Build & 0xFF, os.Revision & 0xFF },
				new int[] { (int)(packed >> 24), (int)(packed >> 16) & 0xFF, (int)(packed >> 8) & 0xFF, (int)packed & 0xFF });

			LoginServiceRequest login = new LoginServiceRequest();
			login.PrepareReq();
			// The header is prepared separately; only then does it hold the session ID.
			login.SrvcHeader.Prepare();
			Assert.Equal("Guest", Encoding.UTF8.GetString(login.Req.UserName));
			Assert.Equal(Profs.Client.CurrClientID, login.Req.CncId.Value);
			Assert.Equal(cafe, login.Req.MacAddr);
			Assert.Equal("CityCafe", Encoding.UTF8.GetString(login.Req.SsId.Value));
			Assert.Equal(Profs.Client.CurrSessionID, login.SrvcHeader.SessionID);

			ReportUpdateServiceRequest report = new ReportUpdateServiceRequest();
			// Reset first, so the match shows PrepareReq took the CityCafe spot's CnrID.
			Profs.Client.CurrAccessPointID = BaseParams.InitCfg.UnknownAccessPointID;
			report.PrepareReq();
			Assert.Equal(Engine.ConnectList.Find(delegate(APInfo _AP) { return _AP.Name == "CityCafe"; }).CnrID, Profs.Client.CurrAccessPointID);

			ConnectServiceRequest connect = new ConnectServiceRequest();
			connect.PrepareReq();
			Assert.Equal("10.0.1.2", AppDriver.Get<CT_IPAddr>(connect.Req, "m_ipAddr").ToString());
			Assert.Equal(Profs.Client.CurrAccessPointID, AppDriver.Get<CT_CnrID>(connect.Req, "m_cnrId").Value);

			TopologyServiceRequest topology = new TopologyServiceRequest();
			topology.PrepareReq();
			Assert.Equal("10.0.1.2", topology.ClientIP);
			Assert.Equal(4, topology.Req.Length);
			// One entry for each of the four spots, and only the associated CityCafe carries DfAP.
			Assert.Equal("DfAP", System.Array.Find(topology.Req, delegate(CCMP_IE_TopologyReqV3 _Req) { return _Req.MacAddr.Equals(cafe); }).MeasurmentMask.ToString());
			AppDriver.Quit(form);
		}
	}
}
