using System;
using System.Windows.Forms;

using TelteRex.Resources;

namespace TelteRex
{
	/// <summary>
	/// A log tab (Log or Srv): its list, its Pause/Play button and its file
	/// </summary>
	public class LogTab
	{
		private Logger m_Logger;
		private Button m_ButtonPause;
		private ListBox m_ListBox;
		private int m_TabIndex;
		private bool m_Paused;

		public LogTab(Button _ButtonPause, ListBox _ListBox, int _TabIndex, string _FileName)
		{
			m_ButtonPause = _ButtonPause;
			m_ListBox = _ListBox;
			m_TabIndex = _TabIndex;
			m_Logger = new Logger(_ListBox.Items, _FileName);
		}

		public void Add(string _LogStr)
		{
			if (!m_Paused)
			{
				m_Logger.Add(_LogStr);
				// keep the newest line in view while the tab is shown
				if (GUIObj.Tab.SelectedIndex == m_TabIndex)
					m_ListBox.TopIndex = m_ListBox.Items.Count - 1;
			}
		}

		public void Save(string _FileName)
		{
			m_Logger.Save(_FileName);
		}

		public void Clear()
		{
			m_Logger.Clear();
		}

		public void OnPauseLog(object sender, EventArgs e)
		{
			m_Paused = !m_Paused;
			m_ButtonPause.Text = m_Paused ? Strings.PlayLog : Strings.PauseLog;
		}
	}
}
