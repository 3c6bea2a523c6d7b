using System;
using System.Collections.Generic;
using System.IO;

using CommEngine;
using Prot;
using Prot.Enums;
using Prot.ServerObjs.Req;
using Radio;
using services;
using SolveTo;
using Util;

namespace TelteRexEngine
{
	/// <summary>
	/// Every spot the engine knows, by MAC: the ones in range and the cached ones.
	/// The cache (verified, captive portal, key, attempts) is kept in two files in the data folder.
	/// </summary>
	public class SpotList : IApFinder, ITopologyMan
	{
		// scans a spot may be missed before it is forgotten, unless cached
		private const int MaxAge = 3;

		public static readonly string ConnectCacheFile = Globals.TelteRexDataPath("ConnectCache.txt");
		public static readonly string LockedCacheFile = Globals.TelteRexDataPath("LockedCache.txt");

		private Dictionary<string, APInfo> m_Spots = new Dictionary<string, APInfo>();

		/// <summary>
		/// Merges a scan: the spots seen are fresh, the others age
		/// </summary>
		public void Update(List<RadioSpot> _Seen)
		{
			lock (m_Spots)
			{
				foreach (APInfo apInfo in m_Spots.Values)
					apInfo.Age++;
				foreach (RadioSpot spot in _Seen)
				{
					APInfo apInfo;
					if (!m_Spots.TryGetValue(spot.Mac, out apInfo))
					{
						apInfo = new APInfo();
						apInfo.MacAddrStr = spot.Mac;
						m_Spots.Add(spot.Mac, apInfo);
					}
					apInfo.Name = spot.SSID;
					apInfo.Hidden = spot.SSID.Length == 0;
					apInfo.Rssi = spot.Rssi;
					apInfo.Locked = spot.Locked;
					apInfo.Age = 0;
				}
				RemoveUnseen(MaxAge);
			}
		}

		/// <summary>
		/// Forgets at once the spots not seen in the last scan, unless cached
		/// </summary>
		public void AgeOut()
		{
			lock (m_Spots)
			{
				RemoveUnseen(0);
			}
		}

		private void RemoveUnseen(int _MaxAge)
		{
			List<string> old = new List<string>();
			foreach (APInfo apInfo in m_Spots.Values)
			{
				if (apInfo.Age > _MaxAge && !apInfo.IsCached)
					old.Add(apInfo.MacAddrStr);
			}
			foreach (string mac in old)
				m_Spots.Remove(mac);
		}

		public APInfo FindAPInList(string _MacAddr)
		{
			lock (m_Spots)
			{
				APInfo apInfo;
				m_Spots.TryGetValue(_MacAddr, out apInfo);
				return apInfo;
			}
		}

		/// <summary>
		/// The known spots that can be accessed (or not)
		/// </summary>
		public List<APInfo> GetList(bool _CanBeAccessed)
		{
			lock (m_Spots)
			{
				return new List<APInfo>(m_Spots.Values).FindAll(delegate(APInfo _APInfo) { return _APInfo.CanBeAccessed == _CanBeAccessed; });
			}
		}

		public int CountSeen(bool _VerifiedOnly)
		{
			lock (m_Spots)
			{
				int count = 0;
				foreach (APInfo apInfo in m_Spots.Values)
				{
					if (apInfo.Seen && (apInfo.Verified || !_VerifiedOnly))
						count++;
				}
				return count;
			}
		}

		/// <summary>
		/// Spots in range to try, best first: accessible, not tried yet, verified first, then by signal
		/// </summary>
		public List<APInfo> Candidates()
		{
			List<APInfo> candidates = GetList(true).FindAll(delegate(APInfo _APInfo) { return _APInfo.Seen && !_APInfo.ConAttempted; });
			candidates.Sort(delegate(APInfo _First, APInfo _Second)
			{
				if (_First.Verified != _Second.Verified)
					return _First.Verified ? -1 : 1;
				return _Second.Rssi.CompareTo(_First.Rssi);
			});
			return candidates;
		}

		public bool AnyAttempted()
		{
			return GetList(true).Exists(delegate(APInfo _APInfo) { return _APInfo.Seen && _APInfo.ConAttempted; });
		}

		public void ClearAttempts()
		{
			lock (m_Spots)
			{
				foreach (APInfo apInfo in m_Spots.Values)
					apInfo.ConAttempted = false;
			}
		}

		/// <summary>
		/// Forgets what the cache holds; true when it held anything
		/// </summary>
		public bool Clear(bool _ResetPasswords)
		{
			bool cleared = false;
			lock (m_Spots)
			{
				foreach (APInfo apInfo in m_Spots.Values)
				{
					cleared |= apInfo.IsCached || apInfo.ConAttempted;
					apInfo.Verified = false;
					apInfo.IsCP = false;
					apInfo.ConAttempted = false;
					if (_ResetPasswords)
						apInfo.Password = String.Empty;
				}
				RemoveUnseen(0);
			}
			Save();
			return cleared;
		}

		public void Load()
		{
			lock (m_Spots)
			{
				m_Spots.Clear();
				foreach (string file in new string[] { ConnectCacheFile, LockedCacheFile })
				{
					if (!File.Exists(file))
						continue;
					foreach (string line in File.ReadAllLines(file))
					{
						string[] fields = line.Split('\t');
						if (fields.Length != 8)
							continue;
						APInfo apInfo = new APInfo();
						apInfo.MacAddrStr = fields[0];
						apInfo.Name = fields[1];
						apInfo.Rssi = int.Parse(fields[2]);
						apInfo.Locked = bool.Parse(fields[3]);
						apInfo.Verified = bool.Parse(fields[4]);
						apInfo.IsCP = bool.Parse(fields[5]);
						apInfo.ConAttempted = bool.Parse(fields[6]);
						apInfo.Password = fields[7];
						apInfo.Age = 1;
						apInfo.IsLastVerifiedChanged = false;
						apInfo.IsLastCPChanged = false;
						m_Spots[apInfo.MacAddrStr] = apInfo;
					}
				}
			}
		}

		public void Save()
		{
			Save(ConnectCacheFile, true);
			Save(LockedCacheFile, false);
		}

		private void Save(string _File, bool _CanBeAccessed)
		{
			List<string> lines = new List<string>();
			foreach (APInfo apInfo in GetList(_CanBeAccessed))
			{
				if (apInfo.IsCached || apInfo.ConAttempted)
				{
					lines.Add(string.Join("\t", new string[] { apInfo.MacAddrStr, apInfo.Name, apInfo.Rssi.ToString(),
						apInfo.Locked.ToString(), apInfo.Verified.ToString(), apInfo.IsCP.ToString(),
						apInfo.ConAttempted.ToString(), apInfo.Password }));
				}
			}
			File.WriteAllLines(_File, lines.ToArray());
		}

		/// <summary>
		/// The spots in range as the topology request reports them; the changes of access
		/// and captive portal since the last report go into the measurement mask
		/// </summary>
		public CCMP_IE_TopologyReqV3[] GetTopologyList()
		{
			List<CCMP_IE_TopologyReqV3> list = new List<CCMP_IE_TopologyReqV3>();
			string connectedMac = Engine.IsConnected ? WiFi.WiFiImpl.GetAssociatedMacAddrStr() : null;
			lock (m_Spots)
			{
				foreach (APInfo apInfo in m_Spots.Values)
				{
					if (!apInfo.Seen)
						continue;
					EMsrType mask = EMsrType.MSR_TYPE_NONE;
					if (apInfo.MacAddrStr == connectedMac)
						mask |= EMsrType.MSR_TYPE_DEFAULT_AP;
					if (apInfo.IsLastVerifiedChanged)
						mask |= EMsrType.MSR_TYPE_ACCESSIBILITY_STATE_CHANGED;
					if (apInfo.IsLastCPChanged && apInfo.IsCP)
						mask |= EMsrType.MSR_TYPE_CAPTIVE_PORTAL_DETECTED;
					apInfo.ResetLastVerfiedChanged();
					apInfo.ResetLastCPChanged(false);

					CCMP_IE_TopologyReqV3 req = new CCMP_IE_TopologyReqV3();
					req.CnrId = new CT_CnrID(apInfo.CnrID);
					req.SsId = new CT_SSID(Globals.Cnvrt2SrvrEncoding(apInfo.Name));
					req.MacAddr = new CT_MacAddr(apInfo.MacAddrStr);
					req.MeasurmentMask = new CT_MeasurementType(mask);
					req.EncType = new CT_Cipher(apInfo.Locked ? ECipher.ENCRYPTED : ECipher.NONE);
					req.Accessability = new CT_Accessibility(apInfo.Verified ? EApAccessibilityIds.INTERNET_ACCESS : EApAccessibilityIds.NOT_MEASURED);
					req.AvgRssi = new CT_Uint32(apInfo.Rssi);
					list.Add(req);
				}
			}
			return list.ToArray();
		}
	}
}
