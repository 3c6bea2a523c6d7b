using SolveTo;
using Prot.Enums;
using Prot;
using PEnums = Prot.Enums;

namespace CommEngine
{
    /// <summary>
    /// Connect Request IE.
    /// This data structure is used on client's connect request. 
    /// Only when authenticating is done.    
    /// </summary>
    public class CCMP_IE_ConnectReq
    {
        /// <summary>
        /// Connect request fields with no preparation step. CCMP_IE_ConnectReqV3 repeats them, adds
        /// m_condorSwVer and fills them in PrepareIE.
        /// </summary>
        protected short m_ieId;
        protected short m_msgLength;
        protected byte[] m_cookie = null;

        public readonly int SIZE;

        protected CT_Uint32 m_featureBitMap = new CT_Uint32();
        protected CT_CnuId m_cnuId = new CT_CnuId(0);
        protected CT_CnrID m_cnrId = new CT_CnrID();
        protected CT_MacAddr m_macAddr = new CT_MacAddr();
        protected CT_SSID m_ssid = new CT_SSID();
        protected CT_IPAddr m_ipAddr = new CT_IPAddr();
        protected CT_Uint32 m_clientSwVer = new CT_Uint32();
    }
}
