using Prot.Enums;

namespace CommEngine
{
    /// <summary>
    /// These fields are protected and have no accessors here, so only derived types can read or
    /// fill them.
    /// </summary>
    public class CCMP_IE_LoggerProfileRsp
    {
        // Common
        protected short m_ieId;
        protected short m_msgLength;

        // CCMP_IE_LoggerProfile set
        protected int m_logFileSize;
        protected long   m_TOD;
        protected int  m_reserved1;
        protected int  m_reserved2;
        protected int  m_reserved3;
        protected int  m_reserved4;

        // Pre calculated size acquired once after construction
        public readonly int SIZE;
    }
}
