// Stand-in for the device's WiFi radio (the device cannot be had here).
// The spots in the air are the lines of WiFiNetworks.txt in the program folder, read at each scan
// (no file: no adapter), one spot a line: SSID, MAC, RSSI in dBm, open/wep/wpa, key, internet/captive/none.
// The power is the one word in the file WiFiPower in the program folder ("on"; off when absent),
// so that another program can switch the radio too.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Util;

namespace Radio
{
	public enum SpotAccess
	{
		Internet,
		Captive,
		None
	}

	public class RadioSpot
	{
		public string SSID;
		public string Mac;
		public int Rssi;
		public string Security;
		public string Key;
		public SpotAccess Access;

		public bool Locked
		{
			get { return Security != "open"; }
		}
	}

	public static class RadioDevice
	{
		public const string NetworksFile = "WiFiNetworks.txt";
		public const string PowerFile = "WiFiPower";
		public const string AdapterMac = "02-00-54-52-58-01";

		private static string m_AssociatedMac;

		public static bool Present
		{
			get { return File.Exists(Globals.TelteRexPath(NetworksFile)); }
		}

		public static bool PowerOn
		{
			get
			{
				string path = Globals.TelteRexPath(PowerFile);
				return File.Exists(path) && File.ReadAllText(path).Trim() == "on";
			}
			set
			{
				File.WriteAllText(Globals.TelteRexPath(PowerFile), value ? "on" : "off");
				if (!value)
					m_AssociatedMac = null;
			}
		}

		/// <summary>
		/// The spots in range; none while the radio is off
		/// </summary>
		public static List<RadioSpot> Scan()
		{
			List<RadioSpot> spots = new List<RadioSpot>();
			if (!Present || !PowerOn)
				return spots;
			foreach (string line in File.ReadAllLines(Globals.TelteRexPath(NetworksFile)))
			{
				string[] fields = line.Split(',');
				if (line.TrimStart().StartsWith("#") || fields.Length != 6)
					continue;
				RadioSpot spot = new RadioSpot();
				spot.SSID = fields[0].Trim();
				spot.Mac = fields[1].Trim().Replace(':', '-').ToUpperInvariant();
				spot.Security = fields[3].Trim().ToLowerInvariant();
				spot.Key = fields[4].Trim();
				if (!int.TryParse(fields[2].Trim(), out spot.Rssi))
					continue;
				switch (fields[5].Trim().ToLowerInvariant())
				{
					case "internet":
						spot.Access = SpotAccess.Internet;
						break;
					case "captive":
						spot.Access = SpotAccess.Captive;
						break;
					default:
						spot.Access = SpotAccess.None;
						break;
				}
				spots.Add(spot);
			}
			return spots;
		}

		/// <summary>
		/// true only when the spot is in range and the key is right (open spots take any key)
		/// </summary>
		public static bool Associate(string _Mac, string _Key)
		{
			RadioSpot spot = Find(_Mac);
			if (spot == null || (spot.Locked && spot.Key != _Key))
				return false;
			m_AssociatedMac = spot.Mac;
			return true;
		}

		public static void Disassociate()
		{
			m_AssociatedMac = null;
		}

		/// <summary>
		/// The associated spot while it is still in range, else null
		/// </summary>
		public static RadioSpot Associated
		{
			get
			{
				string mac = m_AssociatedMac;
				RadioSpot spot = mac == null ? null : Find(mac);
				if (spot == null)
					m_AssociatedMac = null;
				return spot;
			}
		}

		/// <summary>
		/// The address the spot gave the device, while associated
		/// </summary>
		public static IPAddress IPAddress
		{
			get
			{
				RadioSpot spot = Associated;
				if (spot == null)
					return null;
				return new IPAddress(new byte[] { 10, 0, Convert.ToByte(spot.Mac.Substring(15, 2), 16), 2 });
			}
		}

		private static RadioSpot Find(string _Mac)
		{
			return Scan().Find(delegate(RadioSpot _Spot) { return _Spot.Mac == _Mac; });
		}
	}
}
