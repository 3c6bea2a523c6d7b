/*
 * Prompts for a key in a masked text box under a label. Cancel and OK menu items set DialogResult
 * and then close the form. EditText gives the caller the typed key afterwards.
 */
using System;
using System.Windows.Forms;

using TelteRex.Resources;

namespace TelteRex
{
	/// <summary>
	/// Asks for the key of a secured spot
	/// </summary>
	class EditBoxForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu EditMenu;
		private System.Windows.Forms.MenuItem MenuItemCancel;
		private System.Windows.Forms.MenuItem MenuItemOk;
		private System.Windows.Forms.Label LabelKey;
		private System.Windows.Forms.TextBox TextBoxKey;

		public EditBoxForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.EditMenu = new System.Windows.Forms.MainMenu();
			this.MenuItemCancel = new System.Windows.Forms.MenuItem();
			this.MenuItemOk = new System.Windows.Forms.MenuItem();
			this.LabelKey = new System.Windows.Forms.Label();
			this.TextBoxKey = new System.Windows.Forms.TextBox();
			this.SuspendLayout();

			this.EditMenu.MenuItems.Add(this.MenuItemCancel);
			this.EditMenu.MenuItems.Add(this.MenuItemOk);
			this.MenuItemCancel.Text = "Cancel";
			this.MenuItemCancel.Click += new EventHandler(OnCancel);
			this.MenuItemOk.Text = "OK";
			this.MenuItemOk.Click += new EventHandler(OnOk);
			// 
			// LabelKey
			// 
			this.LabelKey.Location = new System.Drawing.Point(4, 8);
			this.LabelKey.Size = new System.Drawing.Size(232, 20);
			this.LabelKey.Text = Strings.EnterKey;
			// 
			// TextBoxKey
			// 
			this.TextBoxKey.Location = new System.Drawing.Point(4, 32);
			this.TextBoxKey.PasswordChar = '*';
			this.TextBoxKey.Size = new System.Drawing.Size(232, 21);
			this.TextBoxKey.TabIndex = 0;
			//
			// EditBoxForm
			//
			this.ClientSize = new System.Drawing.Size(240, 120);
			this.Controls.Add(this.LabelKey);
			this.Controls.Add(this.TextBoxKey);
			this.Menu = this.EditMenu;
			this.Text = Strings.TelteRex;
			this.ResumeLayout(false);
		}

		public string EditText
		{
			get { return TextBoxKey.Text; }
		}

		private void OnOk(object sender, EventArgs e)
		{
			// The result is set before Close, so a ShowDialog caller sees OK.
			DialogResult = DialogResult.OK;
			Close();
		}

		private void OnCancel(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
	}
}
