/*
 * Holds a login response element: ID, length, connection status, communication and application
 * server addresses, a cookie and the user ID, each behind a read-write property. SIZE is public
 * and writable.
 */
using Prot.Enums;
using SolveTo;

namespace CommEngine
{
    public class CCMP_IE_LoginRsp
    {
        private int m_ieId;
        private int m_msgLength;
		private byte m_connStatues;
		private CT_IPAddr m_commServerIP;
		private CT_IPAddr m_appServerIP;
		private int m_cookie;
		private CT_CnuId m_cnuId;

		public int SIZE;
		/// <summary>
		/// Four bytes, matching the int that stores Cookie.
		/// </summary>
		public int COOKIE_SIZE = 4;

        public int IeId
        {
            get { return m_ieId; }
            set { m_ieId = value; }
        }

        public int MsgLength
        {
            get { return m_msgLength; }
            set { m_msgLength = value; }
        }

		/// <summary>
		/// Stored as one byte; the getter casts it back to ECStatus.
		/// </summary>
		public ECStatus ConnStatues
		{
			get { return (ECStatus)m_connStatues; }
			set { m_connStatues = (byte)value; }
		}

		public CT_IPAddr CommServerIP
		{
			get { return m_commServerIP; }
			set { m_commServerIP = value; }
		}

		public CT_IPAddr AppServerIP
		{
			get { return m_appServerIP; }
			set { m_appServerIP = value; }
		}

		public int Cookie
		{
			get { return m_cookie; }
			set { m_cookie = value; }
		}

		public CT_CnuId CnuId
		{
			get { return m_cnuId; }
			set { m_cnuId = value; }
		}	
    }
}
