using System;
using System.IO;
using System.Windows.Forms;

using TelteRexEngine;

namespace TelteRex
{
	/// <summary>
	/// The Options tab: the program to launch when connected and the engine's switches
	/// </summary>
	class OptionsTab
	{
		private TelteRexForm m_Form;

		public OptionsTab()
		{
			m_Form = TelteRexApp.m_TelteRexForm;
		}

		public void FormLoading()
		{
			PopulateAppCombo();
		}

		/// <summary>
		/// Lists the programs folder of the device, when it has one; the combo stays editable
		/// </summary>
		public void PopulateAppCombo()
		{
			string appToRun = AppToRun;
			string programs = Environment.GetFolderPath(Environment.SpecialFolder.Programs);

			m_Form.ComboBoxApps.Items.Clear();
			if (programs != string.Empty && Directory.Exists(programs))
			{
				foreach (string file in Directory.GetFiles(programs))
					m_Form.ComboBoxApps.Items.Add(file);
			}
			AppToRun = appToRun;
		}

		public void OnAppComboSelChanged(object sender, EventArgs e)
		{
			if (m_Form.ComboBoxApps.SelectedItem != null)
				AppToRun = m_Form.ComboBoxApps.SelectedItem.ToString();
		}

		public void OnCheckBoxTurnOnClick(object sender, EventArgs e)
		{
			m_Form.CheckBoxPromptWiFiOn.Enabled = !m_Form.CheckBoxTurnWiFiOn.Checked;
		}

		public void OnCheckBoxGPSClick(object sender, EventArgs e)
		{
			Engine.Cmm.UseGPS = m_Form.CheckBoxGPS.Checked;
		}

		public void OnCheckBoxSuspendClick(object sender, EventArgs e)
		{
			Engine.Cmm.CheckWiFiOnSuspend = m_Form.CheckBoxWiFiSuspend.Checked;
		}

		public void OnCheckBoxSoundsClick(object sender, EventArgs e)
		{
			Engine.Cmm.PlaySounds = !m_Form.CheckBoxSounds.Checked;
		}

		public string AppToRun
		{
			get { return m_Form.ComboBoxApps.Text; }
			set { m_Form.ComboBoxApps.Text = value; }
		}

		/// <summary>
		/// The window name of the program to launch
		/// </summary>
		public string AppNameToRun
		{
			get { return Path.GetFileNameWithoutExtension(AppToRun); }
		}
	}
}
