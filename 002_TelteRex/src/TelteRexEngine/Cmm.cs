using System;
using System.Collections.Generic;
using System.IO;
using System.Media;
using System.Threading;

using Microsoft.WindowsMobile.Status;
using Prot;
using Radio;
using Util;

namespace TelteRexEngine.Cmm
{
	/// <summary>
	/// The scan period: the slider's thirds
	/// </summary>
	public enum ModeOfOperation
	{
		LowPower = 0,
		NormalPower = 1,
		HighPower = 2
	}

	/// <summary>
	/// The connection manager: each period it scans, keeps the spot list, follows the association
	/// and, in auto mode, connects to the best spot. Manual requests run on its thread too.
	/// </summary>
	public class CMM
	{
		// periods between two saves of the logs
		private const int LogSavePeriods = 30;

		private ModeOfOperation m_OperationMode = ModeOfOperation.NormalPower;
		private bool m_PlaySounds = true;
		private bool m_CheckWiFiOnSuspend;
		private bool m_WifiOffMode;
		private bool m_UseGPS;

		private Thread m_Thread;
		private AutoResetEvent m_Wake = new AutoResetEvent(false);
		private Queue<ThreadStart> m_Requests = new Queue<ThreadStart>();
		private volatile bool m_Stop;

		private bool m_PowerOn;
		private object m_PowerLock = new object();
		private bool m_Cradle;
		private bool m_SuggestedWiFiOff;
		private int m_Periods;

		/// <summary>
		/// Starts the timer loop
		/// </summary>
		public void StartCMM()
		{
			m_Stop = false;
			lock (m_PowerLock)
			{
				m_PowerOn = Engine.WiFiMan.PowerOn;
			}
			m_Cradle = SystemState.CradlePresent;
			m_SuggestedWiFiOff = false;
			m_Thread = new Thread(Run);
			m_Thread.IsBackground = true;
			m_Thread.Name = "CMM";
			m_Thread.Start();
		}

		internal void Stop()
		{
			m_Stop = true;
			m_Wake.Set();
		}

		/// <summary>
		/// Runs a request on the engine's thread, at once
		/// </summary>
		internal void Post(ThreadStart _Request)
		{
			lock (m_Requests)
			{
				m_Requests.Enqueue(_Request);
			}
			m_Wake.Set();
		}

		/// <summary>
		/// The device woke up: scan now
		/// </summary>
		public void DeviceWoke()
		{
			m_Wake.Set();
		}

		/// <summary>
		/// Clears the cache; true when it held anything
		/// </summary>
		public bool Clear(bool _ResetPasswords)
		{
			bool cleared = Engine.Spots.Clear(_ResetPasswords);
			m_SuggestedWiFiOff = false;
			m_Wake.Set();
			return cleared;
		}

		private void Run()
		{
			Engine.WaitForGUI();
			// a loop started again ends the one before
			Thread loop = Thread.CurrentThread;
			while (!m_Stop && m_Thread == loop)
			{
				try
				{
					ThreadStart request;
					while (!m_Stop && (request = NextRequest()) != null)
						request();
					if (!m_Stop)
						Period();
				}
				catch (Exception e)
				{
					Log.DbgLog(true, "CMM: {0}", e.ToString());
				}
				m_Wake.WaitOne(BaseParams.ScanIntervals[(int)m_OperationMode]);
			}
		}

		private ThreadStart NextRequest()
		{
			lock (m_Requests)
			{
				return m_Requests.Count == 0 ? null : m_Requests.Dequeue();
			}
		}

		private void Period()
		{
			if (!Engine.WiFiMan.Exists)
			{
				Log.DbgLog(true, "WiFi adapter is gone");
				Engine.SendEvent(Engine2GUIMsg.EngineTerminate, null);
				m_Stop = true;
				return;
			}

			if (SystemState.CradlePresent != m_Cradle)
			{
				m_Cradle = !m_Cradle;
				Engine.SendEvent(Engine2GUIMsg.EngineActivSyncDetected, null);
			}

			bool powerOn;
			lock (m_PowerLock)
			{
				powerOn = Engine.WiFiMan.PowerOn;
			}
			if (powerOn != m_PowerOn)
			{
				// switched by another program
				PowerChanged(powerOn);
				Engine.SendEvent(powerOn ? Engine2GUIMsg.EngineWifiOn : Engine2GUIMsg.EngineWifiOff, null);
			}

			if (m_PowerOn)
			{
				Scan();
				Engine.SendEvent(Engine2GUIMsg.EngineAPListUpdated, null);
				Engine.SendEvent(Engine2GUIMsg.EngineCacheListUpdated, null);
				if (Engine.AutoMode && !Engine.IsConnected)
					AutoConnect();
			}
			else if (m_CheckWiFiOnSuspend)
			{
				WakeUp();
			}

			if (++m_Periods % LogSavePeriods == 0)
				Engine.SendEvent(Engine2GUIMsg.EngineSaveLog, null);
		}

		/// <summary>
		/// Switches the radio on or off
		/// </summary>
		internal void SetPower(bool _PowerOn)
		{
			lock (m_PowerLock)
			{
				Engine.WiFiMan.PowerOn = _PowerOn;
				PowerChanged(_PowerOn);
			}
		}

		private void PowerChanged(bool _PowerOn)
		{
			m_PowerOn = _PowerOn;
			if (!_PowerOn)
				Engine.Connected = null;
			m_Wake.Set();
		}

		private void Scan()
		{
			Engine.Spots.Update(Engine.WiFiMan.Scan());

			APInfo connected = Engine.Connected;
			if (connected != null && Engine.WiFiMan.AssociatedMac != connected.MacAddrStr)
			{
				Log.DbgLog("Lost {0}", connected.Name);
				Engine.Connected = null;
				Engine.SendEvent(Engine2GUIMsg.EngineAPDisconnected, null);
				PlaySound(TelteRex.Properties.Resources.Disconnect);
			}
		}

		/// <summary>
		/// WiFi off: wake the radio, count the spots, switch it off again
		/// </summary>
		private void WakeUp()
		{
			lock (m_PowerLock)
			{
				if (m_PowerOn)
					return;
				m_WifiOffMode = true;
				Engine.WiFiMan.PowerOn = true;
			}
			Engine.Spots.Update(Engine.WiFiMan.Scan());
			lock (m_PowerLock)
			{
				// unless the user switched WiFi on meanwhile
				if (!m_PowerOn)
					Engine.WiFiMan.PowerOn = false;
				m_WifiOffMode = false;
			}
			if (!m_PowerOn)
			{
				Log.DbgLog("Woke WiFi: {0} spots", Engine.TotalAPNum);
				// the user may switch WiFi on before the GUI takes the data
				Engine.SendEventIf(delegate { return !m_PowerOn; }, Engine2GUIMsg.EngineUpdateWifiOffData);
			}
		}

		private void AutoConnect()
		{
			foreach (APInfo apInfo in Engine.Spots.Candidates())
			{
				if (m_Stop || !Engine.AutoMode)
					return;

				Engine.SendEvent(Engine2GUIMsg.EngineTryingToConnect, apInfo);
				if (Engine.WiFiMan.Associate(apInfo.MacAddrStr, apInfo.Password))
				{
					Engine.SendEvent(Engine2GUIMsg.EngineAPAssociated, apInfo);
					Engine.SendEvent(Engine2GUIMsg.EngineAPVerifying, apInfo);
					if (Verify(apInfo))
					{
						Connected(apInfo);
						return;
					}
					Engine.WiFiMan.Disassociate();
				}
				Log.DbgLog("No access through {0}", apInfo.Name);
				apInfo.ConAttempted = true;
				Engine.Spots.Save();
			}

			if (!m_SuggestedWiFiOff && Engine.Spots.AnyAttempted())
			{
				m_SuggestedWiFiOff = true;
				Engine.SendEvent(Engine2GUIMsg.EngineCMMSuggestWiFiOff, null);
			}
		}

		/// <summary>
		/// Connects as the user asked, with the key given
		/// </summary>
		internal void ManualConnect(string _MacAddr, string _Password)
		{
			APInfo apInfo = Engine.Spots.FindAPInList(_MacAddr);
			if (apInfo == null)
				return;

			if (Engine.Connected != null)
				Disconnect();

			Engine.ManualConnect = true;
			Engine.SendEvent(Engine2GUIMsg.EngineManualTryingToConnect, apInfo.Name);
			if (!Engine.WiFiMan.Associate(_MacAddr, _Password))
			{
				Engine.ManualConnect = false;
				Log.DbgLog("Could not associate with {0}", apInfo.Name);
				Engine.SendEvent(Engine2GUIMsg.EngineManualConnectFailed, apInfo.Name);
				return;
			}
			if (apInfo.Locked)
				apInfo.Password = _Password;

			Engine.SendEvent(Engine2GUIMsg.EngineManualAPVerifying, apInfo.Name);
			Verify(apInfo);
			Engine.Connected = apInfo;
			Engine.ManualConnect = false;
			Engine.SendEvent(Engine2GUIMsg.EngineManualAPConnectComplete, null);
			Connected(apInfo);
		}

		internal void Disconnect()
		{
			Engine.WiFiMan.Disassociate();
			Engine.Connected = null;
			Engine.SendEvent(Engine2GUIMsg.EngineAPDisconnected, null);
			PlaySound(TelteRex.Properties.Resources.Disconnect);
		}

		/// <summary>
		/// Scans again from a clean state: the attempts are forgotten and so are the spots out of range
		/// </summary>
		internal void Restart()
		{
			Engine.Spots.ClearAttempts();
			Engine.Spots.AgeOut();
			m_SuggestedWiFiOff = false;
		}

		/// <summary>
		/// The access check of the associated spot: internet, captive portal or none
		/// </summary>
		private bool Verify(APInfo _APInfo)
		{
			SpotAccess access = Engine.WiFiMan.CheckAccess();
			_APInfo.Verified = access == SpotAccess.Internet;
			_APInfo.IsCP = access == SpotAccess.Captive;
			Log.DbgLog("{0}: {1}", _APInfo.Name, access);
			return _APInfo.Verified;
		}

		private void Connected(APInfo _APInfo)
		{
			Engine.Connected = _APInfo;
			Engine.Spots.Save();
			Log.DbgLog("Connected to {0}", _APInfo.Name);
			Engine.SendEvent(Engine2GUIMsg.EngineAPConnected, null);
			Engine.SendEvent(Engine2GUIMsg.EngineAPListUpdated, null);
			Engine.SendEvent(Engine2GUIMsg.EngineCacheListUpdated, null);
			PlaySound(TelteRex.Properties.Resources.Connect);
			if (_APInfo.Verified)
				Engine.ServerRes.OnConnected();
		}

		private void PlaySound(byte[] _Sound)
		{
			// Mono's player never returns on a machine without a sound card
			if (!m_PlaySounds || (Environment.OSVersion.Platform == PlatformID.Unix && !Directory.Exists("/dev/snd")))
				return;
			try
			{
				using (SoundPlayer player = new SoundPlayer(new MemoryStream(_Sound)))
					player.PlaySync();
			}
			catch (Exception e)
			{
				Log.DbgLog(true, "Sound: {0}", e.Message);
			}
		}

		public ModeOfOperation OperationMode
		{
			get { return m_OperationMode; }
			set
			{
				m_OperationMode = value;
				m_Wake.Set();
			}
		}

		public bool PlaySounds
		{
			get { return m_PlaySounds; }
			set { m_PlaySounds = value; }
		}

		/// <summary>
		/// While WiFi is off, wake the radio each period to count the spots
		/// </summary>
		public bool CheckWiFiOnSuspend
		{
			get { return m_CheckWiFiOnSuspend; }
			set { m_CheckWiFiOnSuspend = value; }
		}

		/// <summary>
		/// The radio is on only for a wake-up
		/// </summary>
		public bool WifiOffMode
		{
			get { return m_WifiOffMode; }
		}

		public bool UseGPS
		{
			get { return m_UseGPS; }
			set
			{
				m_UseGPS = value;
				if (value)
				{
					string fix = Gps.GpsReceiver.Fix;
					Log.DbgLog("GPS fix: {0}", fix == null ? "none" : fix);
				}
			}
		}
	}
}
