/*
 * Wraps an access point record and adds a readable signal quality label, which is recomputed each
 * time Update copies in a new record.
 */
using Prot;
using WiFi;
using Util;
using TelteRex.Resources;

namespace TelteRex
{
	public sealed class GUIAPInfo : APInfo
	{
		public string m_Quality;
	
		internal GUIAPInfo() : base()
		{
		}

		public GUIAPInfo(APInfo _APInfo)
		{
			Update(_APInfo);
		}

		/// <summary>
		/// Hides rather than overrides the base Update, so calls made through an APInfo reference
		/// leave m_Quality unchanged.
		/// </summary>
		new public void Update(APInfo _APInfo)
		{
			base.Update(_APInfo);
			m_Quality = StrengthToString(_APInfo.StrengthType);
		}

		private string StrengthToString(StrengthType st)
		{
			// Any strength value not listed below keeps this Poor label.
			string signalLabel = Strings.Poor;
			switch (st)
			{
				case StrengthType.Poor:
					signalLabel = Strings.Poor;
					break;
				case StrengthType.Low:
					signalLabel = Strings.Low;
					break;
				case StrengthType.Good:
				// VeryGood shares the Good label.
				case StrengthType.VeryGood:
					signalLabel = Strings.Good;
					break;
				case StrengthType.Strong:
					signalLabel = Strings.Strong;
					break;
			}
			return signalLabel;
		}
	}
}
