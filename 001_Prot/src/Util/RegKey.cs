/*
 * Reads and writes named settings in one per-user registry key. The key is opened or created when
 * an instance is built and stays open until Close. Bools are stored as the integers 1 or 0.
 */
using System;
using Microsoft.Win32;

namespace Util
{
	/// <summary>
	/// The program's settings under HKCU\Software\TelteRex
	/// </summary>
	public class RegKey
	{
		private RegistryKey m_Key = Registry.CurrentUser.CreateSubKey(@"Software\TelteRex");

		public bool GetBool(string _Name, bool _Default)
		{
			// Any stored nonzero integer reads as true; a missing value falls back to the default
			// as 1 or 0.
			return GetInt(_Name, _Default ? 1 : 0) != 0;
		}

		public int GetInt(string _Name, int _Default)
		{
			return Convert.ToInt32(m_Key.GetValue(_Name, _Default));
		}

		public string GetStr(string _Name, string _Default)
		{
			return m_Key.GetValue(_Name, _Default).ToString();
		}

		public void Set(string _Name, bool _Value)
		{
			Set(_Name, _Value ? 1 : 0);
		}

		public void Set(string _Name, int _Value)
		{
			m_Key.SetValue(_Name, _Value);
		}

		public void Set(string _Name, string _Value)
		{
			m_Key.SetValue(_Name, _Value);
		}

		public void Close()
		{
			m_Key.Close();
		}
	}
}
