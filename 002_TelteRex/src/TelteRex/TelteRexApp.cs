using System;
using System.Windows.Forms;

namespace TelteRex
{
	/// <summary>
	/// The program's start and its main window
	/// </summary>
	public class TelteRexApp
	{
		/// <summary>
		/// Set by the TelteRexForm constructor before its controls are created.
		/// </summary>
		public static TelteRexForm m_TelteRexForm;

		public enum BasePage
		{
			/// <summary>
			/// Has the same value as the Spots tab index, 1.
			/// </summary>
			SpotsPage = (int)TelteRexForm.TelteRexTabs.SpotsTab
		}

		[STAThread]
		static void Main()
		{
			TelteRexForm form = new TelteRexForm();
			// the device's font, as the labels have it: Mono's default is too tall for the 20-pixel buttons, which then show no text
			form.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			// the form closes itself while starting when the device has no WiFi
			if (!form.IsDisposed)
			{
				Application.Run(form);
			}
		}
	}
}
