using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using CommEngine;
using Prot;
using Prot.Enums;
using services;
using TelteRexEngine.Cmm;
using Util;

namespace TelteRexEngine
{
	/// <summary>
	/// The engine the GUI drives: the radio, the spots and their cache, the connection manager and the server manager
	/// </summary>
	public static class Engine
	{
		private static EventsProc m_EventsProc;
		private static volatile bool m_Quitting;
		private static volatile bool m_AutoMode;
		private static volatile bool m_ManualConnect;
		private static volatile APInfo m_Connected;

		private static readonly CMM m_Cmm = new CMM();
		private static readonly WiFiMan m_WiFiMan = new WiFiMan();
		private static readonly SpotList m_Spots = new SpotList();
		private static readonly SrvrMan m_ServerRes = new SrvrMan();

		/// <summary>
		/// Loads the profiles and the cache; the GUI gets the events from now on
		/// </summary>
		public static void Start(EventsProc _EventsProc)
		{
			m_EventsProc = _EventsProc;
			m_Quitting = false;
			m_Connected = null;
			m_ManualConnect = false;
			Profs.LoadAll();
			m_Spots.Load();
			CCMP_IE_ConnectionReport.ApFinder = m_Spots;
			TopologyServiceRequest.TplgyMngr = m_Spots;
		}

		public static void StartSrvrMan()
		{
			m_ServerRes.Start();
		}

		/// <summary>
		/// Stops the threads, saves the profiles and the cache
		/// </summary>
		public static void Stop()
		{
			m_Quitting = true;
			m_Cmm.Stop();
			m_ServerRes.Stop();
			m_Spots.Save();
			Profs.SaveAll(true);
		}

		/// <summary>
		/// Waits until the GUI can take events: its window exists and calls from here go to its thread
		/// (the handlers would otherwise create their controls on the engine's threads)
		/// </summary>
		internal static void WaitForGUI()
		{
			Control gui = m_EventsProc as Control;
			while (gui != null && !gui.InvokeRequired && !gui.IsDisposed && !m_Quitting)
				Thread.Sleep(50);
		}

		internal static void SendEvent(Engine2GUIMsg _EventType, object _EventData)
		{
			if (!m_Quitting)
				m_EventsProc.SendEvent(_EventType, _EventData);
		}

		/// <summary>
		/// Sends the event if the condition still holds on the GUI's thread, when the GUI takes it
		/// </summary>
		internal static void SendEventIf(Func<bool> _Condition, Engine2GUIMsg _EventType)
		{
			Control gui = m_EventsProc as Control;
			MethodInvoker send = delegate
			{
				if (_Condition())
					SendEvent(_EventType, null);
			};
			if (gui == null || m_Quitting)
				send();
			else
				gui.Invoke(send);
		}

		internal static void SendServerResponse(CCMPResIDS _ResID, object _EventData)
		{
			if (!m_Quitting)
				m_EventsProc.SendServerResponse(_ResID, _EventData);
		}

		public static void Connect(string _MacAddr, string _Password)
		{
			m_Cmm.Post(delegate { m_Cmm.ManualConnect(_MacAddr, _Password); });
		}

		public static void Disconnect()
		{
			m_Cmm.Post(m_Cmm.Disconnect);
		}

		/// <summary>
		/// Scan now; the spots out of range and the connect attempts are forgotten
		/// </summary>
		public static void Restart()
		{
			m_Cmm.Post(m_Cmm.Restart);
		}

		/// <summary>
		/// Switches the radio off and on again, forgets the connect attempts and scans
		/// </summary>
		public static void RepairWiFi()
		{
			m_Cmm.Post(delegate
			{
				Log.DbgLog("Repairing WiFi");
				m_WiFiMan.PowerOn = false;
				m_WiFiMan.PowerOn = true;
				m_Cmm.Restart();
			});
		}

		/// <summary>
		/// The lines of the cache files, into the log
		/// </summary>
		public static void ShowCacheFiles()
		{
			foreach (string file in new string[] { SpotList.ConnectCacheFile, SpotList.LockedCacheFile })
			{
				Log.DbgLog("{0}:", Path.GetFileName(file));
				if (File.Exists(file))
				{
					foreach (string line in File.ReadAllLines(file))
						Log.DbgLog("{0}", line.Replace('\t', ' '));
				}
			}
		}

		public static bool Quitting
		{
			get { return m_Quitting; }
		}

		/// <summary>
		/// Radio power
		/// </summary>
		public static bool WiFiOn
		{
			get { return m_WiFiMan.PowerOn; }
			set { m_Cmm.SetPower(value); }
		}

		public static bool IsConnected
		{
			get { return m_Connected != null; }
		}

		public static bool AutoMode
		{
			get { return m_AutoMode; }
			set
			{
				m_AutoMode = value;
				m_Cmm.DeviceWoke();
			}
		}

		/// <summary>
		/// A connect the user asked for is going on
		/// </summary>
		public static bool ManualConnect
		{
			get { return m_ManualConnect; }
			internal set { m_ManualConnect = value; }
		}

		/// <summary>
		/// Spots in range
		/// </summary>
		public static int TotalAPNum
		{
			get { return m_Spots.CountSeen(false); }
		}

		public static int VerifiedAPNum
		{
			get { return m_Spots.CountSeen(true); }
		}

		/// <summary>
		/// The known spots that can be accessed: open, or with a key
		/// </summary>
		public static List<APInfo> ConnectList
		{
			get { return m_Spots.GetList(true); }
		}

		/// <summary>
		/// The known spots locked without a key
		/// </summary>
		public static List<APInfo> LockedList
		{
			get { return m_Spots.GetList(false); }
		}

		public static CMM Cmm
		{
			get { return m_Cmm; }
		}

		public static WiFiMan WiFiMan
		{
			get { return m_WiFiMan; }
		}

		public static SrvrMan ServerRes
		{
			get { return m_ServerRes; }
		}

		internal static SpotList Spots
		{
			get { return m_Spots; }
		}

		internal static APInfo Connected
		{
			get { return m_Connected; }
			set { m_Connected = value; }
		}
	}
}
