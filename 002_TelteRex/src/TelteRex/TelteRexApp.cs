using System;
using System.Windows.Forms;

namespace TelteRex
{
	/// <summary>
	/// The program's start and its main window
	/// </summary>
	public class TelteRexApp
	{
		public static TelteRexForm m_TelteRexForm;

		public enum BasePage
		{
			SpotsPage = TelteRexForm.TelteRexTabs.SpotsTab
		}

		[STAThread]
		static void Main()
		{
			TelteRexForm form = new TelteRexForm();
			// the form closes itself while starting when the device has no WiFi
			if (!form.IsDisposed)
			{
				Application.Run(form);
			}
		}
	}
}
