using PEnums = Prot.Enums;
using SolveTo;

namespace CommEngine
{
    public class CCMP_IE_VersionUpdate
    {
        protected short m_ieId;
        protected short m_msgLength;
        protected CT_Uint32 m_criticalIndication; // One of the followings
        /// <summary>
        /// Values 1, 2, 4 and 8 each use a separate bit.
        /// </summary>
        public static readonly int NON_CRITICAL_UPDATE = 1;
        public static readonly int CRITICAL_UPDATE     = 2;
        public static readonly int CLIENT_UPDATE = 4;
        public static readonly int DRIVER_UPDATE = 8;

        protected CT_Uint32 m_clientSwVersion;
        protected CT_Uint32 m_condorSwVersion;
        /// <summary>
        /// Title, description, host and path are kept as raw bytes, not strings.
        /// </summary>
        protected byte[] m_versionTitle;
        protected byte[] m_versionDescription;
        protected byte[] m_downloadHost;
        protected byte[] m_downloadPath;
        protected CT_Uint16 m_downloadPort; // two octets
        public readonly int SIZE;
    }
}
