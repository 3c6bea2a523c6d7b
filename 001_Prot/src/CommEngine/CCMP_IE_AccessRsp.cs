/*
 * Holds an access response element's ID, length, one-byte connection status and login server
 * address behind read-write properties. SZ is the only access to the private SIZE field, which
 * starts at 0.
 */
using SolveTo;
using Prot.Enums;

namespace CommEngine
{
    public sealed class CCMP_IE_AccessRsp
    {
        private int m_ieId;
		private int m_msgLength;
		private byte m_connStatues;
		private CT_IPAddr m_loginServerIp;

		private int SIZE ;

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
		
        public byte ConnStatues
		{
			get { return m_connStatues; }
			set { m_connStatues = value; }
		}

		public CT_IPAddr LoginServerIp
		{
			get { return m_loginServerIp; }
			set { m_loginServerIp = value; }
		}

		public int SZ
		{
			get { return SIZE; }
			set { SIZE = value; }
		}
    }
}
