namespace CommEngine
{
    public class CCMP_IE_LoggerProfileRspV3
    {
		protected  short m_ieId;					// IE Identifier
		protected short m_msgLength;				// Message length in bytes including the header
		protected int m_logFileSize;				// Maximum remote logging file size in bytes
		/// <summary>
		/// Milliseconds since the Unix epoch need 64 bits, because the count is far beyond int
		/// range.
		/// </summary>
		protected  long m_TOD; // Current Time as reported by server in msecs since 1. January of 1970

        public readonly int SIZE;
    
        public CCMP_IE_LoggerProfileRspV3()
        {
        }
    }
}
