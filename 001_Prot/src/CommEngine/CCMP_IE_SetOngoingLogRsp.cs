namespace CommEngine
{
    public class CCMP_IE_SetOngoingLogRsp
    {
		protected short m_ieId;			//IE Identifier
		protected short m_msgLength;	//Message length in bytes including the header

        /// <summary>
        /// Each set bit enables one severity level, so several levels can be active together.
        /// </summary>
        protected byte[] m_severityLevel;	// Bit mask for revere-logging severity level

		protected int m_reserved1;			//Reserved
		protected int m_reserved2;			//Reserved
		protected int m_reserved3;			//Reserved
		protected int m_reserved4;			//Reserved
        public readonly int SIZE;
    
        public CCMP_IE_SetOngoingLogRsp()
        {
        }
    }
}
