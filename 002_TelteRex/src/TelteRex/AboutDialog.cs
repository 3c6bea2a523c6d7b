/*
 * A dialog showing the program name and the executing assembly's version, centred in a label that
 * fills the form; its OK menu item closes it.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

using TelteRex.Resources;

namespace TelteRex
{
	/// <summary>
	/// The program's name and version
	/// </summary>
	class AboutDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu AboutMenu;
		private System.Windows.Forms.MenuItem MenuItemOk;
		private System.Windows.Forms.Label LabelAbout;

		public AboutDialog()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.AboutMenu = new System.Windows.Forms.MainMenu();
			this.MenuItemOk = new System.Windows.Forms.MenuItem();
			this.LabelAbout = new System.Windows.Forms.Label();
			this.SuspendLayout();

			this.AboutMenu.MenuItems.Add(this.MenuItemOk);
			this.MenuItemOk.Text = "OK";
			this.MenuItemOk.Click += new EventHandler(OnOk);
			// 
			// LabelAbout
			// 
			this.LabelAbout.Dock = DockStyle.Fill;
			this.LabelAbout.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.LabelAbout.Text = string.Format("{0}\nVersion {1}", Strings.TelteRex,
				Assembly.GetExecutingAssembly().GetName().Version);
			//
			// AboutDialog
			//
			this.ClientSize = new System.Drawing.Size(240, 120);
			this.Controls.Add(this.LabelAbout);
			this.Menu = this.AboutMenu;
			this.Text = Strings.TelteRex;
			this.ResumeLayout(false);
		}

		private void OnOk(object sender, EventArgs e)
		{
			Close();
		}
	}
}
