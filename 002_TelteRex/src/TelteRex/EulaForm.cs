/*
 * Shows the EULA text read from EULA.TXT in the application path and returns the user's answer as
 * the dialog result. OK means accepted. Cancel means declined, or that the file was missing or
 * could not be read; in those cases the form closes during its own Load.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Util;
using TelteRex.Resources;

namespace TelteRex
{
	class EulaForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu EulaMenu;
		private System.Windows.Forms.TextBox TextBoxEula;
		private System.Windows.Forms.MenuItem MenuItemDecline;
		private System.Windows.Forms.MenuItem menuItem2;

		string EulaFileName = "EULA.TXT";

		public EulaForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.EulaMenu = new System.Windows.Forms.MainMenu();
			this.MenuItemDecline = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.TextBoxEula = new System.Windows.Forms.TextBox();
			this.SuspendLayout();

			this.EulaMenu.MenuItems.Add(MenuItemDecline);
			this.EulaMenu.MenuItems.Add(menuItem2);
			this.MenuItemDecline.Text = "Decline";
			this.MenuItemDecline.Click +=new EventHandler(OnDecline);
			this.menuItem2.Text = "Accept";
			this.menuItem2.Click +=new EventHandler(OnAccept);

			// 
			// TextBoxEula
			// 
			this.TextBoxEula.Dock = DockStyle.Fill;
			this.TextBoxEula.Location = new System.Drawing.Point(0, 0);
			this.TextBoxEula.Multiline = true;
			this.TextBoxEula.Name = "TextBoxEula";
			this.TextBoxEula.ReadOnly = true;
			this.TextBoxEula.ScrollBars = ScrollBars.Both;
			this.TextBoxEula.Size = new System.Drawing.Size(240, 268);
			this.TextBoxEula.TabIndex = 0;
			this.TextBoxEula.Text = "TextBoxEula";
			//
			// EulaForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.TextBoxEula);
			this.Menu = this.EulaMenu;
			this.Name = "EulaForm";
			this.Text = "EulaForm";
			this.Load +=new EventHandler(OnLoad);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Reads the whole file into the read-only text box. An absent file and any read exception
		/// both end the dialog with Cancel, and the finally block closes the reader if it was
		/// opened.
		/// </summary>
		private void OnLoad(object sender, EventArgs e)
		{
			string filePath = Globals.TelteRexPath(EulaFileName);
			String contents = string.Empty;

			StreamReader sr = null;
			
			try
			{
				if (File.Exists(filePath))
				{
					sr = new StreamReader(filePath);
					contents = sr.ReadToEnd();
					TextBoxEula.Text = contents;
				}
				else
				{
					DialogResult = DialogResult.Cancel;
					Close();
				}
			}
			catch (Exception)
			{
				DialogResult = DialogResult.Cancel;
				Close();
			}
			finally
			{
				if (sr != null)
				{
					sr.Close();
				}
			}
		}

		private void OnAccept(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Declining only closes the form when the confirmation prompt returns true; otherwise the
		/// EULA stays on screen.
		/// </summary>
		private void OnDecline(object sender, EventArgs e)
		{
			if (MsgBox.Que(Strings.EulaDeclined))
			{
				DialogResult = DialogResult.Cancel;
				Close();
			}
		}
	}
}
