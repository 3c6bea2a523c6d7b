namespace CommEngine
{
    /// <summary>
    /// Trip cache request IE keyed by a GUID byte array.
    /// </summary>
    public class CCMP_IE_TripCacheReq
    {
        private int m_ieId;        //IE ID
        private int m_msgLength;   //Message Length
        private byte[] m_GUID;
        public readonly int SIZE;

        public int IeId
        {
            get
            {
                return m_ieId;
            }
            set
            {
                m_ieId = value;
            }
        }

        public int MsgLength
        {
            get
            {
                return m_msgLength;
            }
            set
            {
                m_msgLength = value;
            }
        }

        /// <summary>
        /// The getter hands out the stored array itself, so changes made through it alter this
        /// request.
        /// </summary>
        public byte[] GUID
        {
            get
            {
                return m_GUID;
            }
            set
            {
                m_GUID = value;
            }
        }

        public CCMP_IE_TripCacheReq()
        {
        }
    }
}
