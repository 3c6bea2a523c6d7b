// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the Windows Mobile soft keyboard (not on this machine):
// it only keeps its state and reports the changes; no keyboard is drawn.
using System;
using System.Drawing;

namespace Microsoft.WindowsCE.Forms
{
	public class InputPanel
	{
		private bool m_Enabled;

		public event EventHandler EnabledChanged;

		public bool Enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled != value)
				{
					m_Enabled = value;
					if (EnabledChanged != null)
						EnabledChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Where the keyboard would stand: the bottom of a 240x320 screen
		/// </summary>
		public Rectangle Bounds
		{
			get { return new Rectangle(0, 240, 240, 80); }
		}
	}
}
