namespace CommEngine
{
    /// <summary>
    /// Network profile. Counts and limits are 16-bit, while the frequencies are 32-bit
    /// milliseconds, so they can exceed the 65535 ms that 16 bits allow.
    /// </summary>
    public class CCMP_IE_NetworkProfile
    {
        protected  short m_ieId;						//IE Identifier
		protected  short m_msgLength;					//Message length in bytes including the header
		protected SolveTo.CT_Uint16 m_transactionRetries;		//Number of retries before failing a transaction
		/// <summary>
		/// The overall timeout is 16-bit milliseconds, so it can be at most about 65 seconds.
		/// </summary>
		protected SolveTo.CT_Uint16 m_transactionsTimeout;		// Transactions overall time-out in milliseconds
		protected SolveTo.CT_Uint16 m_topologyThreshold;		// Max # of APs in topology response
		protected SolveTo.CT_Uint32 m_topologyFreq;			// elapsed time between topology requests (in Msecs)
		protected SolveTo.CT_Uint32 m_scanFreq;				// elapsed time between scans (in Msecs)
		protected SolveTo.CT_Uint32 m_tripFreq;				// TRIP frequency (in Msecs)
		protected SolveTo.CT_Uint16 m_maxTopologyRes;			// Max # of APs in topology table
		protected byte m_keyEncryptionSchemeIdx;				// Key enc scheme index on srvr
        public readonly int SIZE ;
    
        public CCMP_IE_NetworkProfile()
        {
        }
    }
}
