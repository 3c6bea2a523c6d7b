using SolveTo;
using Prot.Enums;

namespace CommEngine
{
	/// <summary>
	/// CCMP Information element Req
	/// </summary>
	public class CCMP_IE_Disconnect
	{
		// Common
		protected short m_ieId;
		protected short m_msgLength;
		
		/// <summary>
		/// The reason object is created with the instance, so it starts out non-null.
		/// </summary>
		protected CT_DisconnectionReason m_reason = new CT_DisconnectionReason();
	}
}
