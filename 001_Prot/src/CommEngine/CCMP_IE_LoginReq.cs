/*
 * Builds the login request information element. PrepareIE, the override CCMP_IE_Req requires,
 * takes a snapshot of the current client and user IDs, the associated access point's MAC address
 * and SSID, and the user's name and password from the shared profile and WiFi state. Text values
 * pass through Globals.Cnvrt2SrvrEncoding before they are stored, and the properties then expose
 * the results.
 */
using WiFi;
using Util;
using SolveTo;
using static Prot.Profs;

namespace CommEngine
{
	/// <summary>
	/// CCMP Information element Req
	/// </summary>
	public class CCMP_IE_LoginReq : CCMP_IE_Req
	{
		// Common
		private int m_ieId;
		private int m_msgLength;
		
		// CCMP_IE_LoginReq set
		private CT_CncId m_cncId;
		private CT_CnuId m_cnuId;
		private CT_MacAddr m_macAddr;
		private CT_SSID	m_ssId;
		private byte[] m_userName;
		private byte[] m_password;

		/// <summary>
		/// Call this before reading the properties, since until then every field is null or zero.
		/// Each call reads the profile and WiFi state again, so the element reflects the values
		/// current at call time, and only the two IDs go to the log.
		/// </summary>
		public override void PrepareIE()
		{
			m_ieId = (int)Prot.Enums.CCMPIEIDS.CCMP_IE_ID_LOGIN_REQ;	
		 
			m_cncId = new CT_CncId( Client.CurrClientID );
			m_cnuId = new CT_CnuId( User.CurrUserID );
			m_macAddr = new CT_MacAddr(WiFi.WiFiImpl.GetAssociatedMacAddrOldFrmt());
			m_ssId = new CT_SSID(Globals.Cnvrt2SrvrEncoding(WiFi.WiFiImpl.GetAssociatedSSID()));

			m_userName = Globals.Cnvrt2SrvrEncoding(User.CurrUserName);
			m_password =  Globals.Cnvrt2SrvrEncoding(User.CurrPswd);

            Log.SrvrLog("Uid: {0}, Cid: {1}", m_cnuId.Value, m_cncId.Value);
		}

		protected int IeId
		{
			get { return m_ieId; }
			set { m_ieId = value; }
		}

		protected int MsgLength
		{
			get { return m_msgLength; }
			set { m_msgLength = value; }
		}

		public CT_CncId CncId
		{
			get { return m_cncId; }
			set { m_cncId = value; }
		}

		public CT_CnuId CnuId
		{
			get { return m_cnuId; }
			set { m_cnuId = value; }
		}

		public CT_MacAddr MacAddr
		{
			get { return m_macAddr; }
			set { m_macAddr = value; }
		}

		public CT_SSID SsId
		{
			get { return m_ssId; }
			set { m_ssId = value; }
		}

		public byte[] UserName
		{
			get { return m_userName; }
			set { m_userName = value; }
		}

		public byte[] Password
		{
			get { return m_password; }
			set { m_password = value; }
		}
	}
}
