using System;

namespace WiFi
{
	public enum StrengthType
	{
		Poor,
		Low,
		Good,
		VeryGood,
		Strong
	}

	/// <summary>
	/// A WiFi spot as the radio reports it
	/// </summary>
	public class AccessPoint
	{
		// lowest RSSI (dBm) of each strength, from Strong down to Low
		private static readonly int[] StrengthLimits = { -55, -65, -75, -85 };

		public virtual void Clear()
		{
			m_Name = String.Empty;
			m_MacAddrStr = String.Empty;
			// -100 dBm is below every limit, so a cleared spot reads Poor.
			m_Rssi = -100;
			m_Locked = false;
			m_Hidden = false;
		}

		/// <summary>
		/// Good or better means an RSSI of at least -75 dBm.
		/// </summary>
		public virtual bool IsStrong()
		{
			return StrengthType >= StrengthType.Good;
		}

		/// <summary>
		/// Update all fields from another AP
		/// </summary>
		public void Update(AccessPoint _AccessPoint)
		{
			// _AccessPoint must not be null. Strength follows Rssi, so it needs no copying.
			m_Name = _AccessPoint.Name;
			m_MacAddrStr = _AccessPoint.MacAddrStr;
			m_Rssi = _AccessPoint.Rssi;
			m_Locked = _AccessPoint.Locked;
			m_Hidden = _AccessPoint.Hidden;
		}

		/// <summary>
		/// Walks the limits from strongest down and stops at the first one met. For -70, it fails
		/// -55 and -65 and meets -75 at i = 2, giving Strong - 2 = Good; anything below -85 is
		/// Poor.
		/// </summary>
		public static StrengthType ToStrength(int _Rssi)
		{
			for (int i = 0; i < StrengthLimits.Length; i++)
			{
				if (_Rssi >= StrengthLimits[i])
					return (StrengthType)(StrengthType.Strong - i);
			}
			return StrengthType.Poor;
		}

		/// <summary>
		/// SSID
		/// </summary>
		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		/// <summary>
		/// In the form "00-11-22-33-44-55"
		/// </summary>
		public string MacAddrStr
		{
			get { return m_MacAddrStr; }
			set { m_MacAddrStr = value; }
		}

		/// <summary>
		/// Signal in dBm
		/// </summary>
		public int Rssi
		{
			get { return m_Rssi; }
			set { m_Rssi = value; }
		}

		/// <summary>
		/// Worked out from Rssi on every read and never stored.
		/// </summary>
		public StrengthType StrengthType
		{
			get { return ToStrength(m_Rssi); }
		}

		public bool Locked
		{
			get { return m_Locked; }
			set { m_Locked = value; }
		}

		public bool Hidden
		{
			get { return m_Hidden; }
			set { m_Hidden = value; }
		}

		// member data
		private string m_Name;
		private string m_MacAddrStr;
		private int m_Rssi;
		private bool m_Locked;
		private bool m_Hidden;
	}
}
