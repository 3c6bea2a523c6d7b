using System.Net;
using Radio;

namespace WiFi
{
	/// <summary>
	/// The adapter and its association, as the protocol requests need them
	/// </summary>
	public static class WiFiImpl
	{
		public static byte[] GetAdapterMacAddrOldFrmt()
		{
			return MacToBytes(RadioDevice.AdapterMac);
		}

		/// <summary>
		/// The associated spot's MAC, zeros when not associated
		/// </summary>
		public static byte[] GetAssociatedMacAddrOldFrmt()
		{
			return MacToBytes(GetAssociatedMacAddrStr());
		}

		public static string GetAssociatedMacAddrStr()
		{
			RadioSpot spot = RadioDevice.Associated;
			// An empty string when not associated, which MacToBytes turns into six zero bytes.
			return spot == null ? string.Empty : spot.Mac;
		}

		public static string GetAssociatedSSID()
		{
			RadioSpot spot = RadioDevice.Associated;
			return spot == null ? string.Empty : spot.SSID;
		}

		/// <summary>
		/// null when not associated
		/// </summary>
		public static IPAddress GetIPAddress()
		{
			return RadioDevice.IPAddress;
		}

		/// <summary>
		/// Expects six hex pairs joined by '-'. Any other count, including an empty string, leaves
		/// all six bytes 0, and a pair that isn't hex makes byte.Parse throw.
		/// </summary>
		private static byte[] MacToBytes(string _Mac)
		{
			byte[] bytes = new byte[6];
			string[] parts = _Mac.Split('-');
			for (int i = 0; i < bytes.Length && parts.Length == bytes.Length; i++)
				bytes[i] = byte.Parse(parts[i], System.Globalization.NumberStyles.HexNumber);
			return bytes;
		}
	}
}
