/*
 * Wraps MessageBox with the program name as caption: information, warning with an exclamation
 * icon, or a yes/no question.
 */
using System.Windows.Forms;

using TelteRex.Resources;

namespace TelteRex
{
	static class MsgBox
	{
		public static void Show(string _Text)
		{
			MessageBox.Show(_Text, Strings.TelteRex, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
		}

		public static void Warn(string _Text)
		{
			MessageBox.Show(_Text, Strings.TelteRex, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
		}

		public static bool Que(string _Text)
		{
			// Button1, Yes, is the default, so accepting the box at once answers true.
			return MessageBox.Show(_Text, Strings.TelteRex, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button1) == DialogResult.Yes;
		}
	}
}
