/*
 * Carries the client, user, access point and session identifiers for a request. Prepare copies
 * them from the Client and User profile state as a snapshot, so a later profile change appears
 * only after Prepare runs again.
 */
using SolveTo;
using static Prot.Profs;

namespace services
{
    public class ServiceHeader
    {
        private int m_CNCID;
        private int m_CNUID;
        private long m_CNR;
        private int m_SessionID;
      
        /// <summary>
        /// Every field is 0 until the first call. CNR reads Client.CurrAccessPointID, which the
        /// connection report's PrepareIE sets.
        /// </summary>
        public void Prepare()
        {
            m_CNCID = Client.CurrClientID;
            m_CNUID = User.CurrUserID;		
			m_CNR = Client.CurrAccessPointID;
            m_SessionID = Client.CurrSessionID;
        }

        public int CNCID
        {
            get { return m_CNCID; }
            set { m_CNCID = value; }
        }

        public int CNUID
        {
            get { return m_CNUID; }
            set { m_CNUID = value; }
        }

        public long CNR
        {
            get { return m_CNR; }
            set { m_CNR = value; }
        }

        public int SessionID
        {
            get
            {
                return m_SessionID;
            }
            set
            {
                m_SessionID = value;
            }
        }
    }
}
