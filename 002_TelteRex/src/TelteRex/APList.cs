/*
 * Builds the Spots tab's list from the engine's connect and locked spot lists. It keeps the seen
 * spots that pass the strong and free filters and sorts them by the chosen key, with the name
 * breaking ties. At most 100 are copied into a fixed array, read by index, by name or by the
 * associated MAC.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Prot;
using WiFi;
using TelteRexEngine;

namespace TelteRex
{
	/// <summary>
	/// The spots the Spots tab shows, sorted and filtered; the first null ends the list
	/// </summary>
	public class APList : IEnumerable
	{
		public const int MaxAPListSize = 100;

		public enum SortType : byte
		{
			SortByName,
			SortByQuality,
			SortByType
		}

		private GUIAPInfo[] m_APs = new GUIAPInfo[MaxAPListSize];
		private int m_Count;
		private SortType m_SortType;
		private bool m_SortDown;

		public void SetSortType(SortType _SortType, bool _SortDown)
		{
			m_SortType = _SortType;
			m_SortDown = _SortDown;
		}

		/// <summary>
		/// Fills the list from the spots the engine sees now
		/// </summary>
		public void Populate(bool _StrongOnly, bool _FreeOnly)
		{
			List<GUIAPInfo> spots = new List<GUIAPInfo>();
			List<APInfo> known = new List<APInfo>(Engine.ConnectList);
			known.AddRange(Engine.LockedList);
			foreach (APInfo apInfo in known)
			{
				if (apInfo.Seen && (!_StrongOnly || apInfo.IsStrong()) && (!_FreeOnly || !apInfo.Locked))
					spots.Add(new GUIAPInfo(apInfo));
			}
			spots.Sort(Compare);

			// Spots past the hundredth are dropped; clearing the whole array first leaves every
			// slot after m_Count null, e.g. 3 spots leave slots 3 to 99 null.
			m_Count = Math.Min(spots.Count, MaxAPListSize);
			Array.Clear(m_APs, 0, MaxAPListSize);
			spots.CopyTo(0, m_APs, 0, m_Count);
		}

		// ascending when sorting down, as the menu shows it
		private int Compare(GUIAPInfo _First, GUIAPInfo _Second)
		{
			int result;
			switch (m_SortType)
			{
				case SortType.SortByQuality:
					result = _First.Rssi.CompareTo(_Second.Rssi);
					break;
				case SortType.SortByType:
					result = string.Compare(SpotsTab.GetAPDesc(_First), SpotsTab.GetAPDesc(_Second), StringComparison.CurrentCulture);
					break;
				default:
					result = 0;
					break;
			}
			// Ties, and every pair under SortByName, fall back to a case-insensitive name
			// comparison.
			if (result == 0)
				result = string.Compare(_First.Name, _Second.Name, StringComparison.CurrentCultureIgnoreCase);
			// When m_SortDown is false the result is negated: Rssi -40 against -70 compares as
			// positive, so it becomes negative and -40 sorts first.
			return m_SortDown ? result : -result;
		}

		/// <summary>
		/// Position of the connected spot, -1 when none
		/// </summary>
		public int GetConAPPos()
		{
			if (!Engine.IsConnected)
				return -1;
			// Matches against the MAC of the radio's current association, searching only the first
			// m_Count slots.
			string mac = WiFiImpl.GetAssociatedMacAddrStr();
			for (int i = 0; i < m_Count; i++)
			{
				if (m_APs[i].MacAddrStr == mac)
					return i;
			}
			return -1;
		}

		public int GetAPPos(string _Name)
		{
			for (int i = 0; i < m_Count; i++)
			{
				if (m_APs[i].Name == _Name)
					return i;
			}
			return -1;
		}

		public GUIAPInfo Find(string _Name)
		{
			int pos = GetAPPos(_Name);
			return pos == -1 ? null : m_APs[pos];
		}

		public bool IsEmpty()
		{
			return m_Count == 0;
		}

		public GUIAPInfo this[int _Index]
		{
			// An index from m_Count up to 99 returns null.
			get { return m_APs[_Index]; }
		}

		public IEnumerator GetEnumerator()
		{
			// Enumerates all 100 slots, trailing nulls included, not just m_Count entries.
			return m_APs.GetEnumerator();
		}
	}
}
