/*
 * Drives the main form's WiFi status area and mirrors its state to the Today screen. Text goes to
 * the registry values TelteRexToday and TelteRexTodayStep, and a set of named auto-reset events is
 * signalled. Connection-state methods write a status line, a signal line and an icon for one
 * access point. The WiFi on/off, auto/manual and power-slider controls forward their choices to
 * Engine and redraw the matching images. The login panel uses the login button's text as its
 * state. One StringBuilder is shared by all the text-building methods and cleared before each use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Reflection;
using EventWaitHandle = System.Threading.EventWaitHandle;
using EventResetMode = System.Threading.EventResetMode;

using WiFi;
using Prot;
using TelteRex.Resources;
using Util;
using Microsoft.WindowsMobile.Status;
using Microsoft.WindowsCE.Forms;
using TelteRexEngine.Cmm;

using TelteRexEngine;


namespace TelteRex
{
	public class WiFiTab
	{
		private Bitmap m_SliderCenter;
		private Bitmap m_SliderLeft;
		private Bitmap m_SliderRight;

		private Bitmap m_SignalOff;
		private Bitmap m_SignalOn;

		private Bitmap m_AutoConnOn;
		private Bitmap m_AutoConnOff;

		/// <summary>
		/// Named events, so another process opening the same name receives the signals.
		/// </summary>
		private EventWaitHandle m_TodayConnectEvent;
		private EventWaitHandle m_TodayDisconnectEvent;
		private EventWaitHandle m_TodayTelteRexCloseEvent;
		private EventWaitHandle m_TodayWiFiEvent;
		private EventWaitHandle m_TodayEvent;

		private StringBuilder m_StrBld;
		private ModeOfOperation m_PowerOperMode;

		/// <summary>
		/// Runs only while WiFi is off, refreshing the time since the last scan every 20 seconds.
		/// </summary>
		private Timer m_WiFiOffTimer;
		private DateTime m_LastScanTime;

		private InputPanel m_InptPnl;

		public WiFiTab()
		{
			m_StrBld = new StringBuilder(100);
			m_PowerOperMode = ModeOfOperation.NormalPower;
			// Each event is created unset and auto-reset, so one Set wakes one waiter and then
			// clears.
			m_TodayEvent = new EventWaitHandle(false, EventResetMode.AutoReset, "TelteRexToday");
			m_TodayWiFiEvent = new EventWaitHandle(false, EventResetMode.AutoReset, "WiFiUpdate");
			m_TodayTelteRexCloseEvent = new EventWaitHandle(false, EventResetMode.AutoReset, "TelteRexClose");
			m_TodayConnectEvent = new EventWaitHandle(false, EventResetMode.AutoReset, "WiFiConnect");
			m_TodayDisconnectEvent = new EventWaitHandle(false, EventResetMode.AutoReset, "WiFiDisconnect");

			m_WiFiOffTimer = new Timer();
			m_InptPnl = new InputPanel();

			m_WiFiOffTimer.Enabled = false;
			m_WiFiOffTimer.Interval = 20 * 1000; //in msecs
			m_WiFiOffTimer.Tick += OnWiFiOffTimer;

			InitImages();
		}


		// when main form is activated and loaded first time.
		public void FormLoading()
		{
			// Loading always starts in auto-connect mode.
			LostSignalMode();
			if (Engine.IsConnected)
			{
				TodayConnectState = true;
			}
		}

		private void InitImages()
		{
			LoadImage(ref m_AutoConnOff, "TelteRex.Images.auto_conn_off.gif");
			LoadImage(ref m_SignalOn, "TelteRex.Images.signal_on.gif");

			LoadImage(ref m_AutoConnOn, "TelteRex.Images.auto_conn_on.gif");
			LoadImage(ref m_SignalOff, "TelteRex.Images.signal_off.gif");

			LoadImage(ref m_SliderCenter, "TelteRex.Images.slider_center.gif");
			LoadImage(ref m_SliderLeft, "TelteRex.Images.slider_left.gif");
			LoadImage(ref m_SliderRight, "TelteRex.Images.slider_right.gif");

			Bitmap pngImage = null;
			// pngImage is reused for every load; if a resource is missing, LoadImage leaves it
			// unchanged and the previous bitmap is added in that slot.
			LoadImage(ref pngImage, "TelteRex.Images.powersave.gif");
			TelteRexApp.m_TelteRexForm.pictureBox1.Image = pngImage;

			// Load the image for APList.
			string[] imageNames = new string[] { "Captive16", "Ver16", "Locked16", "FavVer16", "Open16", "Fav16" };
			// The order of names sets each image's index in the list.
			foreach (string imageName in imageNames)
			{
				string fullName = "TelteRex.Images." + imageName + ".png";
				LoadImage(ref pngImage, fullName);
				TelteRexApp.m_TelteRexForm.APImgList.Images.Add(pngImage);
			}

			// Load the image for APList.
			imageNames = new string[] { "Captive32", "Ver32", "Locked32", "FavVer32", "Open32", "Fav32" };
			foreach (string imageName in imageNames)
			{
				string fullName = "TelteRex.Images." + imageName + ".png";
				LoadImage(ref pngImage, fullName);
				TelteRexApp.m_TelteRexForm.APLargeImgList.Images.Add(pngImage);
			}
		}

		/// <summary>
		/// A missing resource or a decode failure is swallowed and leaves _Bitmap as it was, and
		/// the stream is closed in every case.
		/// </summary>
		private void LoadImage(ref Bitmap _Bitmap, string _ImageName)
		{
			Assembly assembly = Assembly.GetExecutingAssembly();
			Stream imgStream = null;

			try
			{
				imgStream = assembly.GetManifestResourceStream(_ImageName);

				if (imgStream != null)
					_Bitmap = new Bitmap(imgStream);
			}
			catch (Exception)
			{
			}
			finally
			{
				if (imgStream != null)
					imgStream.Close();
			}
		}

		// when form is going to get closed
		public void FormClosing()
		{
			// The prompt text goes to the registry first, and only then is the close event
			// signalled.
			UpdateTodayScreen("Click to activate TelteRex", string.Empty);
			m_TodayTelteRexCloseEvent.Set();
		}



		private void OnWiFiOffTimer(object sender, EventArgs e)
		{
			// Nothing is shown until a totals line exists. For example, 125 seconds since the last
			// scan gives TotalMinutes 2.08, shown as "2 mins 5 secs ago".
			if (TelteRexApp.m_TelteRexForm.LabelTotalAP.Text != string.Empty)
			{
				TimeSpan ts = DateTime.Now.Subtract(m_LastScanTime);
				TelteRexApp.m_TelteRexForm.LabelSignal.Text = Strings.LastWakeUpAgo +
				((int)ts.TotalMinutes).ToString() + " mins " +
				ts.Seconds.ToString() + " secs ago";
			}
		}

		public void UpdateAPStatus(APList _SpotsList)
		{
			if (Engine.IsConnected)
			{
				UpdateConnectedState(_SpotsList);
			}
			else
			{
				UpdateDisConnectedState(_SpotsList);
			}
		}

		public void UpdateTodayScreen(string _Text, string _Step)
		{
			// Empty or null text is replaced by the looking-for-internet text when WiFi is on.
			// When WiFi is off it becomes "WiFi Off", and the step is cleared too.
			if (_Text == null || _Text == "" || _Text == string.Empty)
			{
				if (Engine.WiFiOn)
				{
					_Text = Strings.LookingForInet;
				}
				else
				{
					_Text = "WiFi Off";
					_Step = string.Empty;
				}
			}

			// Both values are written and the key closed before the event is set, so a listener
			// woken by it reads the new text.
			RegKey regKey = new RegKey();
			regKey.Set("TelteRexToday", _Text);
			regKey.Set("TelteRexTodayStep", _Step);
			regKey.Close();

			m_TodayEvent.Set();
		}

		public void DeviceWoke()
		{
			GUINative.RemoveAllNotifs();
			Engine.Cmm.DeviceWoke();
		}

		/// <summary>
		/// Fired when the slider bar value changes
		/// </summary>
		/// <param name="e"></param>
		public void SliderPowerValueChanged(MouseEventArgs e)
		{
			// The slider is split into three equal parts, and the part index is cast straight to
			// ModeOfOperation. The enum's values therefore decide which third maps to which mode.
			// For a width of 240 each part is 80, so X=170 gives 2. Math.Min caps the index at
			// HighPower's value for clicks at or past the right edge.
			int width = TelteRexApp.m_TelteRexForm.PicBoxSlider.Bounds.Width;
			int itemWidth = width / 3;
			PowerOperMode = (ModeOfOperation)Math.Min(e.X / itemWidth, (int)ModeOfOperation.HighPower);
			// The property setter redraws the slider before the mode is passed to the engine.
			Engine.Cmm.OperationMode = m_PowerOperMode;
		}

		private void UpdateSliderImage()
		{
			switch(m_PowerOperMode)
			{
				case ModeOfOperation.NormalPower:
					TelteRexApp.m_TelteRexForm.PicBoxSlider.Image = m_SliderCenter;
					break;
				case ModeOfOperation.LowPower:
					TelteRexApp.m_TelteRexForm.PicBoxSlider.Image = m_SliderLeft;
					break;
				case ModeOfOperation.HighPower:
					TelteRexApp.m_TelteRexForm.PicBoxSlider.Image = m_SliderRight;
					break;
			}
		}

		public void UpdateTotals(APList _SpotsList)
		{
			int validAPs = Engine.VerifiedAPNum;
			int totalAPs = Engine.TotalAPNum;

			m_StrBld.Remove(0, m_StrBld.Length);
			m_StrBld.Append(totalAPs);
			m_StrBld.Append(Strings.SpotsAvail);
			m_StrBld.Append(validAPs);
			m_StrBld.Append(Strings.InetVerified);

			TelteRexApp.m_TelteRexForm.LabelTotalAP.Text = m_StrBld.ToString();

			// A null list, as passed by UpdateWiFiOffState, skips the connection status and
			// refreshes only the totals.
			if (_SpotsList != null)
			{
				UpdateAPStatus(_SpotsList);
			}
			// Sets the reference time that the WiFi-off timer counts from.
			m_LastScanTime = DateTime.Now;
		}

		public void AssociatedState(APInfo _APInfo)
		{
			// An access point with no GUI entry changes nothing. The connection-state methods
			// below share this pattern and differ only in prefix text and step code: "0" trying,
			// "1" associated, "2" verifying, "3" connected.
			GUIAPInfo gapi = TelteRexApp.m_TelteRexForm.m_SpotsTab.GetGUIAPInfo(_APInfo);
			if (gapi != null)
			{
				m_StrBld.Remove(0, m_StrBld.Length);
				m_StrBld.Append(Strings.Associated);
				m_StrBld.Append(gapi.Name);

				TelteRexApp.m_TelteRexForm.LabelStatus.Text = m_StrBld.ToString();
				UpdateTodayScreen(gapi.Name, "1");

				UpdateSignal(gapi.m_Quality);
				TelteRexApp.m_TelteRexForm.PicBoxSpotIcon.Image = SpotsTab.GetImage(gapi);
				gapi = null;
			}
		}

		private void UpdateSignal(string _Signal)
		{
			m_StrBld.Remove(0, m_StrBld.Length);
			m_StrBld.Append(Strings.SignalSpace);
			m_StrBld.Append(_Signal);
			TelteRexApp.m_TelteRexForm.LabelSignal.Text = m_StrBld.ToString();
		}

		public void TryingToConnectState(APInfo _APInfo)
		{
			GUIAPInfo gapi = TelteRexApp.m_TelteRexForm.m_SpotsTab.GetGUIAPInfo(_APInfo);
			if (gapi != null)
			{
				m_StrBld.Remove(0, m_StrBld.Length);
				m_StrBld.Append(Strings.TryingToConnect);
				m_StrBld.Append(gapi.Name);

				TelteRexApp.m_TelteRexForm.LabelStatus.Text = m_StrBld.ToString();
				UpdateTodayScreen(gapi.Name, "0");

				UpdateSignal(gapi.m_Quality);
				TelteRexApp.m_TelteRexForm.PicBoxSpotIcon.Image = SpotsTab.GetImage(gapi);
				gapi = null;
			}
		}

		public void VerifyingState(APInfo _APInfo)
		{
			GUIAPInfo gapi = TelteRexApp.m_TelteRexForm.m_SpotsTab.GetGUIAPInfo(_APInfo);
			if (gapi != null)
			{
				m_StrBld.Remove(0, m_StrBld.Length);
				m_StrBld.Append(Strings.Verifying);
				m_StrBld.Append(gapi.Name);

				TelteRexApp.m_TelteRexForm.LabelStatus.Text = m_StrBld.ToString();
				UpdateTodayScreen(gapi.Name, "2");

				UpdateSignal(gapi.m_Quality);
				TelteRexApp.m_TelteRexForm.PicBoxSpotIcon.Image = SpotsTab.GetImage(gapi);
				gapi = null;
			}
		}

		private void UpdateConnectedState(APList _SpotsList)
		{
			// A position of -1 means no connected entry. In that case the labels are cleared and
			// empty text is sent, which UpdateTodayScreen turns into its default.
			int pos = _SpotsList.GetConAPPos();
			if (pos != -1)
			{
				GUIAPInfo gapi = _SpotsList[pos];

				m_StrBld.Remove(0, m_StrBld.Length);
				m_StrBld.Append(gapi.Name);
				m_StrBld.Append(" (");
				m_StrBld.Append(SpotsTab.GetAPDesc(gapi));
				m_StrBld.Append(")");

				TelteRexApp.m_TelteRexForm.LabelStatus.Text = m_StrBld.ToString();
				UpdateSignal(gapi.m_Quality);
				TelteRexApp.m_TelteRexForm.PicBoxSpotIcon.Image = SpotsTab.GetImage(gapi);

				UpdateTodayScreen(gapi.Name, "3");

				gapi = null;
			}
			else
			{
				TelteRexApp.m_TelteRexForm.PicBoxSpotIcon.Image = null;
				TelteRexApp.m_TelteRexForm.LabelStatus.Text = string.Empty;
				TelteRexApp.m_TelteRexForm.LabelSignal.Text = string.Empty;
				UpdateTodayScreen(string.Empty, string.Empty);
			}
		}

		public void OnAutoManual(object sender, EventArgs e)
		{
			// Toggles from the current engine mode; turning auto off also removes all
			// notifications.
			if (Engine.AutoMode)
			{
				NeverRoamMode();
			}
			else
			{
				LostSignalMode();
			}
		}

		public void LostSignalMode()
		{
			TelteRexApp.m_TelteRexForm.PicBoxAutoManual.Image = m_AutoConnOn;
			Engine.AutoMode = true;
		}

		public void NeverRoamMode()
		{
			GUINative.RemoveAllNotifs();
			TelteRexApp.m_TelteRexForm.PicBoxAutoManual.Image = m_AutoConnOff;
			Engine.AutoMode = false;
		}

		public void OnWiFiOnOff(object sender, EventArgs e)
		{
			if (Engine.WiFiOn)
			{
				TurnWiFiOff();
			}
			else
			{
				TurnWiFiOn();
			}
		}

		public void TurnWiFiOn()
		{
			Engine.WiFiOn = true;
			SetWifiOnState();
		}

		public void TurnWiFiOff()
		{
			Engine.WiFiOn = false;
			SetWifiOffState();
		}

		public void SetWifiOffState()
		{
			// The WiFi event is signalled before the form is updated. Clear(false) then shows the
			// off status. The timer is started and run once right away, so the elapsed-time line
			// appears without waiting 20 seconds.
			m_TodayWiFiEvent.Set();

			GUINative.RemoveAllNotifs();
			TelteRexApp.m_TelteRexForm.PicBoxWiFiOnOff.Image = m_SignalOff;
			TelteRexApp.m_TelteRexForm.m_SpotsTab.SetWifiOffState();

			TelteRexApp.m_TelteRexForm.MenuItemRepair.Enabled = false;
			TelteRexApp.m_TelteRexForm.ButtonRefresh.Text = Strings.TurnOnWifi;

			TelteRexApp.m_TelteRexForm.PicBoxAutoManual.Enabled = false;

			Clear(false);

			m_WiFiOffTimer.Enabled = true;
			OnWiFiOffTimer(null, EventArgs.Empty);
		}

		public void SetWifiOnState()
		{
			// Callers set Engine.WiFiOn first, as TurnWiFiOn does, so the empty text sent by
			// Clear(true) becomes the looking-for-internet text. In auto mode that text is sent
			// again at the end.
			if (Engine.AutoMode)
			{
				LostSignalMode();
				UpdateTodayScreen(Strings.LookingForInet, string.Empty);
			}

			m_TodayWiFiEvent.Set();

			// The ActiveSync notice is shown only when a cradle is present and the WiFi adapter
			// check fails.
			if (SystemState.CradlePresent)
			{
				if (!Engine.WiFiMan.VerifyWiFiAdapter())
				{
					GUINative.ShowActivSyncNotif();
				}
			}

			m_WiFiOffTimer.Enabled = false;

			TelteRexApp.m_TelteRexForm.PicBoxWiFiOnOff.Image = m_SignalOn;

			TelteRexApp.m_TelteRexForm.PicBoxAutoManual.Enabled = true;
			TelteRexApp.m_TelteRexForm.m_SpotsTab.SetWifiOnState();

			TelteRexApp.m_TelteRexForm.ButtonRefresh.Text = Strings.RefreshList;
			TelteRexApp.m_TelteRexForm.MenuItemRepair.Enabled = true;

			Clear(true);

			if (Engine.AutoMode)
			{
				UpdateTodayScreen(Strings.LookingForInet, string.Empty);
			}
		}

		public void ActivSyncDetectedFunc()
		{
			if (SystemState.CradlePresent && !Engine.WiFiMan.VerifyWiFiAdapter())
			{
				GUINative.ShowActivSyncNotif();
			}
			else
			{
				GUINative.RemoveActivSyncNotif();
			}
		}

		public void UpdateWiFiOffState()
		{
			SetWifiOffState();
			UpdateTotals(null);
			m_LastScanTime = DateTime.Now;
			OnWiFiOffTimer(null, EventArgs.Empty);
			UpdateTodayScreen(TelteRexApp.m_TelteRexForm.LabelTotalAP.Text, string.Empty);
		}

		private void UpdateDisConnectedState(APList _SpotsList)
		{
			string txt = string.Empty;
			// Status precedence: no spots comes first, then disconnected when neither auto mode
			// nor a manual connect applies, and otherwise the totals line. The Today screen is
			// updated only while WiFi is on.
			if (_SpotsList.IsEmpty())
			{
				TelteRexApp.m_TelteRexForm.PicBoxSpotIcon.Image = null;
				TelteRexApp.m_TelteRexForm.LabelSignal.Text = string.Empty;
				TelteRexApp.m_TelteRexForm.LabelStatus.Text = Strings.NoSpots;

				txt = TelteRexApp.m_TelteRexForm.LabelStatus.Text;
			}
			else if (!Engine.AutoMode && !Engine.ManualConnect)
			{
				TelteRexApp.m_TelteRexForm.PicBoxSpotIcon.Image = null;
				TelteRexApp.m_TelteRexForm.LabelSignal.Text = string.Empty;
				TelteRexApp.m_TelteRexForm.LabelStatus.Text = Strings.Disconnected;

				txt = TelteRexApp.m_TelteRexForm.LabelStatus.Text;
			}
			else
			{
				txt = TelteRexApp.m_TelteRexForm.LabelTotalAP.Text;
			}

			// Update if wifi is turned on.
			if (Engine.WiFiOn)
			{
				UpdateTodayScreen(txt, string.Empty);
			}
		}

		public void Clear(bool iWiFiONMode)
		{
			TelteRexApp.m_TelteRexForm.PicBoxSpotIcon.Image = null;
			TelteRexApp.m_TelteRexForm.LabelStatus.Text = string.Empty;
			TelteRexApp.m_TelteRexForm.LabelSignal.Text = string.Empty;

			// In on mode the totals are cleared and empty text is sent. In off mode the status
			// reads WiFi off and the Today screen gets the current totals line.
			if (iWiFiONMode)
			{
				TelteRexApp.m_TelteRexForm.LabelTotalAP.Text = string.Empty;
				UpdateTodayScreen(string.Empty, string.Empty);
			}
			else
			{
				TelteRexApp.m_TelteRexForm.LabelStatus.Text = Strings.WiFiIsOff;
				UpdateTodayScreen(TelteRexApp.m_TelteRexForm.LabelTotalAP.Text, string.Empty);
			}
		}

		public void TxtBxGotFocus(object sender, System.EventArgs e)
		{
			m_InptPnl.Enabled = true;
			SetUsrPswdButtons();
		}

		private void SetUsrPswdButtons()
		{
			// Accept is enabled only when both user name and password are non-empty.
			if (TelteRexApp.m_TelteRexForm.TxtBxPswd.Text == "" || TelteRexApp.m_TelteRexForm.TxtBxUser.Text == "")
			{
				TelteRexApp.m_TelteRexForm.BtnAccept.Enabled = false;
			}
			else
			{
				TelteRexApp.m_TelteRexForm.BtnAccept.Enabled = true;
			}
		}

		public void TxtBxTextChanged(object sender, System.EventArgs e)
		{
			SetUsrPswdButtons();
		}

		public void TxtBxLostFocus(object sender, System.EventArgs e)
		{
			m_InptPnl.Enabled = false;
			SetUsrPswdButtons();
		}

		private void ShowOnlyLoginBtn()
		{
			TelteRexApp.m_TelteRexForm.PnlSrvrLogin.Visible = false;
			TelteRexApp.m_TelteRexForm.BtnAccept.Visible = false;
			TelteRexApp.m_TelteRexForm.BtnLogin.Text = "Login";
		}

		private void ShowOnlyLogoutBtn()
		{
			TelteRexApp.m_TelteRexForm.PnlSrvrLogin.Visible = false;
			TelteRexApp.m_TelteRexForm.BtnAccept.Visible = false;
			TelteRexApp.m_TelteRexForm.BtnLogin.Text = "Logout";
		}

		private void ShowLoginPanel()
		{
			TelteRexApp.m_TelteRexForm.PnlSrvrLogin.Visible = true;
			TelteRexApp.m_TelteRexForm.BtnAccept.Visible = true;
			TelteRexApp.m_TelteRexForm.BtnLogin.Text = "Cancel";
			TelteRexApp.m_TelteRexForm.TxtBxUser.Focus();
		}

		public void OnBtnLoginClick(object sender, EventArgs e)
		{
			// The button's caption is the state. Login opens the panel. Logout logs in with the
			// configured guest credentials. Cancel closes the panel and shows Login or Logout
			// depending on whether the current user is a guest.
			if (TelteRexApp.m_TelteRexForm.BtnLogin.Text == "Login")
			{
				ShowLoginPanel();
			}
			else if (TelteRexApp.m_TelteRexForm.BtnLogin.Text == "Logout")
			{
				Engine.ServerRes.LoginWithDifferentUser(BaseParams.InitCfg.GuestUserName, BaseParams.InitCfg.GuestPswd);
				ShowOnlyLoginBtn();
			}
			else if (TelteRexApp.m_TelteRexForm.BtnLogin.Text == "Cancel")
			{
				if (Profs.User.IsGuest)
				{
					ShowOnlyLoginBtn();
				}
				else
				{
					ShowOnlyLogoutBtn();
				}
			}
		}

		public void BtnAccept_Click(object sender, System.EventArgs e)
		{
			Engine.ServerRes.LoginWithDifferentUser(TelteRexApp.m_TelteRexForm.TxtBxUser.Text, TelteRexApp.m_TelteRexForm.TxtBxPswd.Text);
			ShowOnlyLogoutBtn();
		}

		/// <summary>
		/// Write-only: true signals the connect event, false the disconnect event.
		/// </summary>
		public bool TodayConnectState
		{
			set
			{
				if (value)
				{
					m_TodayConnectEvent.Set();
				}
				else
				{
					m_TodayDisconnectEvent.Set();
				}
			}
		}

		/// <summary>
		/// Setting the mode also redraws the slider image; it does not tell the engine.
		/// </summary>
		public ModeOfOperation PowerOperMode
		{
			get { return m_PowerOperMode; }
			set
			{
				m_PowerOperMode = value;
				UpdateSliderImage();
			}
		}
	}
}
