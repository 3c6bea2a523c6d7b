using System;
using System.Reflection;
using System.Xml.Serialization;
using System.IO;
using WiFi;
using Util;
using SolveTo;

namespace Prot
{
	/// <summary>
	/// Persistent profile settings. Profs and its nested user, client and server singletons each
	/// load and save their own XML file.
	/// </summary>
	public class Profs : GenericSingleton<Profs>
	{
		public static string ProfsFileName = Globals.TelteRexPath("Profs.xml");

		public class User : GenericSingleton<Profs.User>
		{
			/// <summary>
			/// Until a saved user profile loads, the current user is the guest account.
			/// </summary>
			public string m_CurrUserName = BaseParams.InitCfg.GuestUserName;
			public string m_CurrPswd = BaseParams.InitCfg.GuestPswd;
			public int m_CurrUserID = BaseParams.InitCfg.GuestUserID;

			/// <summary>
			/// A missing file is not an error: the field initializer defaults stay in effect.
			/// </summary>
			public static void Load()
			{
				if (File.Exists(UserProfsFileName))
					User.Load(UserProfsFileName);
			}
			public static void Save()
			{
				Save(UserProfsFileName);
			}
			protected override void OnInit()
			{
				Load();
			}

			public static string CurrUserName
			{
				get
				{
					// Every read of the user name is logged.
					Log.SrvrLog("Usr: {0}", User.UniqueInstance.m_CurrUserName);
					return User.UniqueInstance.m_CurrUserName;
				}
				set
				{
					Log.SrvrLog("{0} -> {1}", User.UniqueInstance.m_CurrUserName, value);
					User.UniqueInstance.m_CurrUserName = value;
				}
			}

			public static string CurrPswd
			{
				get
				{
					return User.UniqueInstance.m_CurrPswd;
				}
				set
				{
					User.UniqueInstance.m_CurrPswd = value;
				}
			}

			public static int CurrUserID
			{
				get
				{
					return User.UniqueInstance.m_CurrUserID;
				}
				set
				{
					User.UniqueInstance.m_CurrUserID = value;
				}
			}

			/// <summary>
			/// Built from Profs.UserFile, so changing UserFile switches the file that user Load and
			/// Save use.
			/// </summary>
			public static string UserProfsFileName
			{
				get
				{
					return Globals.TelteRexPath(Profs.UserFile + ".xml");
				}
			}

			public static bool IsGuest
			{
				get
				{
					// Compares by name only, so any user whose name equals the guest name also
					// counts as guest.
					return Profs.User.CurrUserName == BaseParams.InitCfg.GuestUserName;
				}
			}
		}

		public class Client : GenericSingleton<Profs.Client>
		{
			public static string ClientProfsFileName = Globals.TelteRexDataPath("Client.xml");

			public int m_CurrClientID = BaseParams.InitCfg.UnknownClientID;
			/// <summary>
			/// The session ID is 0 until set.
			/// </summary>
			private int m_CurrSessionID;
			private long m_CurrAccessPointID = BaseParams.InitCfg.UnknownAccessPointID;
			/// <summary>
			/// MAC address and software version are read from this machine at construction, and
			/// they have no setters.
			/// </summary>
			private byte[] m_AdapterMacAddr = WiFiImpl.GetAdapterMacAddrOldFrmt();
			private System.Version m_SWVersion = System.Reflection.Assembly.Load(BaseParams.MainAssemblyName).GetName().Version;

			public static void Load()
			{
				if (File.Exists(ClientProfsFileName))
					Client.Load(ClientProfsFileName);
			}
			public static void Save()
			{
				Client.Save(ClientProfsFileName);
			}
			protected override void OnInit()
			{
				Load();
			}

			public static long CurrAccessPointID
			{
				get
				{
					return Client.UniqueInstance.m_CurrAccessPointID;
				}
				set
				{
					Client.UniqueInstance.m_CurrAccessPointID = value;
				}
			}

			public static byte[] AdapterMacAddr
			{
				get
				{
					return Client.UniqueInstance.m_AdapterMacAddr;
				}
			}

			public static System.Version SWVersion
			{
				get
				{
					return Profs.Client.UniqueInstance.m_SWVersion;
				}
			}

			public static int CurrSessionID
			{
				get
				{
					return Client.UniqueInstance.m_CurrSessionID;
				}
				set
				{
					Client.UniqueInstance.m_CurrSessionID = value;
				}
			}

			public static int CurrClientID
			{
				get
				{
					return Client.UniqueInstance.m_CurrClientID;
				}
				set
				{
					Client.UniqueInstance.m_CurrClientID = value;
				}
			}

			public static int SWVersionAsUInt
			{
				get
				{
					int major = Client.UniqueInstance.m_SWVersion.Major;
					int minor = Client.UniqueInstance.m_SWVersion.Minor;
					int build = Client.UniqueInstance.m_SWVersion.Build;
					int rev = Client.UniqueInstance.m_SWVersion.Revision;
					return (major * 1000) + (minor * 100) + (build * 10) + (rev); 
				}
			}

			public static uint OSVersionAsUInt
			{
				get
				{
					int ma = System.Environment.OSVersion.Version.Major;
					int mi = System.Environment.OSVersion.Version.Minor;
					int b = System.Environment.OSVersion.Version.Build;
					int r = System.Environment.OSVersion.Version.Revision;
					// Packs the low 8 bits of each part, major highest. For 6.1.7601.0 this gives
					// 0x06, 0x01, 0xB1 (7601 is 0x1DB1), 0x00, which is 0x0601B100.
					return (uint)(((ma & 0xFF) << 24) + ((mi & 0xFF) << 16) + ((b & 0xFF) << 8) + (r & 0xFF));
				}
			}
		}

		public class Server : GenericSingleton<Profs.Server>
		{
			/// <summary>
			/// Sentinel meaning the comm server IP is not resolved yet. CurrCommSrvrIP compares
			/// against it.
			/// </summary>
			public static readonly CT_IPAddr UnresolvedIPAddr = new CT_IPAddr(BaseParams.SrvrMan.UnresolvedIP.GetAddressBytes());
			public static string SrvrProfsFileName = Globals.TelteRexPath("Server.xml");

			/// <summary>
			/// Has no initializer, so it is null until set or loaded.
			/// </summary>
			public CT_IPAddr m_CurrApSrvrIP;
			public CT_IPAddr m_CurrCommSrvrIP = UnresolvedIPAddr;
			public string m_CurrPort = BaseParams.SrvrMan.FixedGatewayPort;
			public string m_CurrUrlOnSrvr = BaseParams.SrvrMan.HessianServiceUrl;
			/// <summary>
			/// A default DateTime (DateTime.MinValue) until set.
			/// </summary>
			public DateTime m_LastSuccessfulMsgToSrvr = new DateTime();

			public static void Load()
			{
				if (File.Exists(SrvrProfsFileName))
					Server.Load(SrvrProfsFileName);
			}
			public static void Save()
			{
				Server.Save(SrvrProfsFileName);
			}

			public static CT_IPAddr CurrApSrvrIP
			{
				get
				{
					return Server.UniqueInstance.m_CurrApSrvrIP;
				}
				set
				{
					Server.UniqueInstance.m_CurrApSrvrIP = value;
				}
			}

			public static string CurrUrlOnSrvr
			{
				get
				{
					return Server.UniqueInstance.m_CurrUrlOnSrvr;
				}
				set
				{
					Server.UniqueInstance.m_CurrUrlOnSrvr = value;
				}
			}

			public static string CurrPort
			{
				get
				{
					return Server.UniqueInstance.m_CurrPort;
				}
				set
				{
					Server.UniqueInstance.m_CurrPort = value;
				}
			}

			public static CT_IPAddr CurrCommSrvrIP
			{
				get
				{
					//
					// Lazy evaluation.
					// Determine the target server IP, only when needed.
					//
					if (Server.UniqueInstance.m_CurrCommSrvrIP == UnresolvedIPAddr)
					{
						// Resolved once and then stored. Assigning UnresolvedIPAddr through the
						// setter makes the next read resolve again.
						Server.UniqueInstance.m_CurrCommSrvrIP = new CT_IPAddr(BaseParams.SrvrMan.GetFixedGateWayIP().GetAddressBytes());
					}
					return Server.UniqueInstance.m_CurrCommSrvrIP;
				}
				set
				{
					Server.UniqueInstance.m_CurrCommSrvrIP = value;
				}
			}

			public static DateTime LastSuccessfulMsgToSrvr
			{
				get
				{
					return Server.UniqueInstance.m_LastSuccessfulMsgToSrvr;
				}
				set
				{
					Server.UniqueInstance.m_LastSuccessfulMsgToSrvr = value;
				}
			}
		}

		/// <summary>
		/// Defaults to the guest name, so the guest's user file is used until another name is set.
		/// </summary>
		public static string UserFile
		{
			get
			{
				return Profs.UniqueInstance.m_UserFile;
			}
			set
			{
				Profs.UniqueInstance.m_UserFile = value;
			}
		}

		/// <summary>
		/// Server data is written only when saveSrvrData is true; the other profiles are always
		/// written.
		/// </summary>
		public static void SaveAll(bool saveSrvrData)
		{
			Profs.Save(ProfsFileName);
			Profs.Client.Save();
			if (saveSrvrData)
				Profs.Server.Save();
			Profs.User.Save();
		}

		/// <summary>
		/// Profs must load before User, because it supplies UserFile, which picks the user file to
		/// read.
		/// </summary>
		public static void LoadAll()
		{
			if (File.Exists(ProfsFileName))
				Profs.Load(ProfsFileName);
			Profs.Client.Load();
			Profs.Server.Load();
			Profs.User.Load();
		}

		// Profs data fields
		public string m_UserFile = BaseParams.InitCfg.GuestUserName;
	}
}
