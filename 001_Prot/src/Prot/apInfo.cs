/*
 * Extends an access point with per-connection state: a stored password, connection-attempt flags,
 * verification and CP status, and an age counter. The Verified and IsCP setters raise change flags
 * only on a real change, which callers can read and reset. CnrID lives in a static dictionary
 * keyed by MAC string, so every instance for the same access point shares it, and Clear leaves it
 * in place.
 */
using System;
using System.Collections.Generic;

using WiFi;

namespace Prot
{
	public class APInfo : AccessPoint
	{
		public APInfo()
		{
			// Clear gives Password an empty string, which HasPassword needs because it reads
			// Length.
			Clear();
		}

		// Hold CNR ID for each AP, AP that stored in cache and in not in Cache
		protected static Dictionary<string, ApEssenceData> m_MacToEsssenceDict = new Dictionary<string, ApEssenceData>();

		/// <summary>
		/// Returns null when the MAC has no entry; unlike CnrID, it never adds one.
		/// </summary>
		public static ApEssenceData GetEssenceDataByMac(string mac)
		{
			ApEssenceData info = null;
			if (m_MacToEsssenceDict.ContainsKey(mac))
			{
				info = m_MacToEsssenceDict[mac];
			}
			return info;
		}

		public override void Clear()
		{
			base.Clear();

			Age = 0;
			Password = String.Empty;
			
			ConAttempted = false;

			IsLastVerifiedChanged = false;
			IsLastCPChanged = false;
			SecondConAttempted = false;

			Verified = false;
			IsCP = false;
		}

		public override bool IsStrong()
		{
			// An access point whose age is nonzero, or that is hidden, is never strong, whatever
			// the base class says.
			return Seen && base.IsStrong();
		}

		/// <summary>
		/// Update all fields from another AP
		/// </summary>
		/// <param name="_APInfo"></param>
		public void Update(APInfo _APInfo)
		{
			// local data from base class
			base.Update(_APInfo);

			// local data
			Password = _APInfo.Password;
			ConAttempted = _APInfo.ConAttempted;
			Verified = _APInfo.Verified;
			IsCP = _APInfo.IsCP;
			Age = _APInfo.Age;
		}

		public void ResetLastVerfiedChanged()
		{
			m_IsLastVerifiedChanged = false;
		}

		public void ResetLastCPChanged(bool state)
		{
			m_IsLastCPChanged = state;
		}

		/// <summary>
		/// Was seen in the environment and is not hidden
		/// </summary>
		public bool Seen
		{
			get { return m_Age == 0 && !Hidden; }
		}

		public bool HasPassword
		{
			// A null Password would throw here.
			get { return m_Password.Length != 0; }
		}

		public bool IsCached
		{
			get { return Verified || IsCP || HasPassword; }
		}

		public bool ConAttempted
		{
			get { return m_ConAttempted; }
			// Setting ConAttempted also sets SecondConAttempted to the same value, so
			// SecondConAttempted must be set after it to differ.
			set
			{
				m_ConAttempted = value;
				m_SecondConAttempted = value;
			}
		}

		public bool SecondConAttempted
		{
			get { return m_SecondConAttempted; }
			set
			{
				m_SecondConAttempted = value;
			}
		}

		public string Password
		{
			get { return m_Password; }
			set { m_Password = value; }
		}

		public bool Verified
		{
			get { return m_Verified; }
			set
			{
				// Assigning the current value leaves IsLastVerifiedChanged untouched; for example,
				// writing true over true raises no flag.
				if (m_Verified != value)
				{
					m_Verified = value;
					m_IsLastVerifiedChanged = true;
				}
			}
		}

		public bool IsCP
		{
			get { return m_IsCP; }
			set
			{
				if (m_IsCP != value)
				{
					m_IsCP = value;
					m_IsLastCPChanged = true;
				}
			}
		}

		public int Age
		{
			get { return m_Age; }
			set { m_Age = value; }
		}

		public bool IsLastVerifiedChanged
		{
			get { return m_IsLastVerifiedChanged; }
			set { m_IsLastVerifiedChanged = value; }
		}

		public bool IsLastCPChanged
		{
			get { return m_IsLastCPChanged; }
			set { m_IsLastCPChanged = value; }
		}

		public bool CanBeAccessed
		{
			get { return !Locked || HasPassword; }
		}

		public long CnrID
		{
			get
			{
				// Reading creates an empty entry for an unknown MAC, so a read alone grows the
				// shared dictionary.
				if (!m_MacToEsssenceDict.ContainsKey(MacAddrStr))
					m_MacToEsssenceDict.Add(MacAddrStr, new ApEssenceData());
				return m_MacToEsssenceDict[MacAddrStr].CnrID;
			}
			set
			{
				if (!m_MacToEsssenceDict.ContainsKey(MacAddrStr))
					m_MacToEsssenceDict.Add(MacAddrStr, new ApEssenceData());
				m_MacToEsssenceDict[MacAddrStr].CnrID = value;
			}
		}

		// member data
		private string m_Password;

		private bool m_ConAttempted;
		
		private bool m_Verified;

		private bool m_IsCP;


		private int m_Age;

		private bool m_IsLastVerifiedChanged;

		private bool m_IsLastCPChanged;

		private bool m_SecondConAttempted;
	}

}
