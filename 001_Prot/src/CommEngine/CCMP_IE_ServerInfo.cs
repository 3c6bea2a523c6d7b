using SolveTo;

namespace CommEngine
{
    /// <summary>
    /// m_serverVersion is not allocated here. It is null until a derived type assigns the 64-byte
    /// buffer.
    /// </summary>
    public class CCMP_IE_ServerInfo
    {
        // Common
        protected short m_ieId;			        
        protected short m_msgLength;  
        // CCMP_IE_ServerInfo set
        protected byte[] m_serverVersion;	    // 64 byte configuration string descripring client version for this vesion. (Jalmezo infogathering)
        protected CT_Uint32	m_networkProfileVersion;	// monotonic counter incremented after each changein the AP profiles

        // Pre calculated size acquired once after construction
        public readonly int SIZE;
    }
}
