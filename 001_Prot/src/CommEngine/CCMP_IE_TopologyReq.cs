/*
 * Declares the topology request element, which describes one access point. It covers its ids, SSID
 * and MAC, the measurements taken, network and cipher settings, and addressing. It also holds four
 * reserved words and averaged signal, ping and traffic statistics. Every field starts with an
 * object, so none of them is null before it is filled.
 */
using Prot.Enums;
using PProt = Prot;
using SolveTo;

namespace CommEngine
{
    public class CCMP_IE_TopologyReq
    {
        protected int m_ieId;
        protected int m_msgLength;
        protected CT_CnrID m_cnrId = new CT_CnrID();
        protected CT_SSID m_ssId = new CT_SSID();
        protected CT_MacAddr m_macAddr = new CT_MacAddr();
        /// <summary>
        /// The default constructor allocates a zero-filled mask of BaseParams.IPAddressLength
        /// bytes. Until a type is added, GetVal returns 0 and ToString returns None.
        /// </summary>
        protected CT_MeasurementType m_measurmentTaken = new CT_MeasurementType();
        /// <summary>
        /// Starts in infrastructure mode, byte 0; ADHOC would be 1.
        /// </summary>
        protected CT_NetworkType m_networkType = new CT_NetworkType(CT_NetworkType.INFRASTRUCTURE); 
        protected CT_Cipher m_encType = new CT_Cipher((byte)0);
        protected byte m_keyEncIdx = 0;
        protected CT_Accessibility m_accessability = new CT_Accessibility();
        protected CT_IPAddr m_defaultGw = new CT_IPAddr();
        protected CT_IPAddr m_dns = new CT_IPAddr();
        protected CT_IPAddr m_subnetMask = new CT_IPAddr();
        protected CT_MacAddr m_routerMacAddr = new CT_MacAddr();
        protected CT_Uint32 m_reserved1 = new CT_Uint32();
        protected CT_Uint32 m_reserved2 = new CT_Uint32();
        protected CT_Uint32 m_reserved3 = new CT_Uint32();
        protected CT_Uint32 m_reserved4 = new CT_Uint32();
        protected CT_Uint32 m_avgRssi = new CT_Uint32();
        protected CT_Uint32 m_rssiVariance = new CT_Uint32();
        protected CT_Uint16 m_avgModulation = new CT_Uint16();
        protected CT_Uint16 m_avgRetrans = new CT_Uint16();
        protected CT_Uint16 m_pingAvgDelay = new CT_Uint16();
        protected CT_Uint16 m_pingVariance = new CT_Uint16();
        protected CT_Uint32 m_txBytes = new CT_Uint32();
        protected CT_Uint32 m_rxBytes = new CT_Uint32();
        protected CT_Uint32 m_txPackets = new CT_Uint32();
        protected CT_Uint32 m_rxPackets = new CT_Uint32();
        /// <summary>
        /// The location is a fixed 100-byte buffer that stays all zeros until it is written.
        /// </summary>
        protected byte[] location = new byte[100];
        public readonly int SIZE; 
    }
}
