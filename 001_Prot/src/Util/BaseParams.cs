using System.Net;

namespace Util
{
	public static class BaseParams
	{
		public const int MaxLogStr = 256;
		public const int MaxLogLines = 500;
		public const int IPAddressLength = 4;
		public const string MainAssemblyName = "TelteRex";

		// scan period of the engine, by power mode (low, normal, high), in msecs
		public static readonly int[] ScanIntervals = { 30 * 1000, 10 * 1000, 5 * 1000 };

		/// <summary>
		/// Shows the Dbg, Log and Srv tabs; a setting in the registry
		/// </summary>
		public static bool LogActivated
		{
			get
			{
				RegKey regKey = new RegKey();
				bool activated = regKey.GetBool("LogActivated", true);
				regKey.Close();
				return activated;
			}
		}

		public static class InitCfg
		{
			public const string GuestUserName = "Guest";
			public const string GuestPswd = "Guest";
			public const int GuestUserID = 0;
			public const int UnknownClientID = -1;
			public const long UnknownAccessPointID = -1;
		}

		public static class SrvrMan
		{
			public static readonly IPAddress UnresolvedIP = IPAddress.Any;
			public const string FixedGatewayPort = "8080";
			public const string HessianServiceUrl = "/ccmp/hessian";

			/// <summary>
			/// The gateway server; a setting in the registry that points at this machine
			/// </summary>
			public static IPAddress GetFixedGateWayIP()
			{
				RegKey regKey = new RegKey();
				string ip = regKey.GetStr("GatewayIP", IPAddress.Loopback.ToString());
				regKey.Close();
				return IPAddress.Parse(ip);
			}
		}
	}
}
