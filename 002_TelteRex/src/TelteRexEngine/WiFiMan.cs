using System.Collections.Generic;

using Radio;
using WiFi;

namespace TelteRexEngine
{
	/// <summary>
	/// The WiFi adapter as the engine uses it
	/// </summary>
	public class WiFiMan
	{
		/// <summary>
		/// An adapter is there
		/// </summary>
		public bool Exists
		{
			get { return RadioDevice.Present; }
		}

		/// <summary>
		/// The adapter is there and switched on
		/// </summary>
		public bool VerifyWiFiAdapter()
		{
			return Exists && RadioDevice.PowerOn;
		}

		internal bool PowerOn
		{
			get { return RadioDevice.PowerOn; }
			set { RadioDevice.PowerOn = value; }
		}

		internal List<RadioSpot> Scan()
		{
			return RadioDevice.Scan();
		}

		internal bool Associate(string _MacAddr, string _Password)
		{
			return RadioDevice.Associate(_MacAddr, _Password);
		}

		internal void Disassociate()
		{
			RadioDevice.Disassociate();
		}

		internal string AssociatedMac
		{
			get { return WiFiImpl.GetAssociatedMacAddrStr(); }
		}

		/// <summary>
		/// What the associated spot gives access to
		/// </summary>
		internal SpotAccess CheckAccess()
		{
			RadioSpot spot = RadioDevice.Associated;
			return spot == null ? SpotAccess.None : spot.Access;
		}
	}
}
