// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the Windows Mobile soft keyboard (not on this machine):
// it only keeps its state and reports the changes; no keyboard is drawn. The device has one keyboard: its
// state and EnabledChanged are shared by all InputPanel objects.
using System;
using System.Drawing;

namespace Microsoft.WindowsCE.Forms
{
	public class InputPanel
	{
		private static bool m_Enabled;
		private static EventHandler m_EnabledChanged;

		public event EventHandler EnabledChanged
		{
			add { m_EnabledChanged += value; }
			remove { m_EnabledChanged -= value; }
		}

		public bool Enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled != value)
				{
					m_Enabled = value;
					if (m_EnabledChanged != null)
						m_EnabledChanged(this, EventArgs.Empty);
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
