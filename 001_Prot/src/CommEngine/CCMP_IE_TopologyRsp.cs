/*
 * Declares the topology response element. It mirrors the request's access point fields and adds
 * the client's TCP port and IP, transmit and receive bandwidth, a firewall byte, system quality,
 * connected users, stability and an external IP. No field is initialized here, so each one is null
 * until it is assigned.
 */
using Prot.Enums;
using PProt = Prot;
using SolveTo;

namespace CommEngine
{
    public class CCMP_IE_TopologyRsp
    {
        protected int m_ieId;
        protected int m_msgLength;
        protected CT_CnrID m_cnrId;
        protected CT_SSID m_ssId;
        protected CT_MacAddr m_macAddr;
        protected CT_MeasurementType m_measurmentMask;
        protected CT_NetworkType m_networkType;
        protected CT_Cipher m_encType;
        protected byte m_keyEncIdx;
        /// <summary>
        /// Here accessibility is a plain 16-bit value, whereas the request element uses
        /// CT_Accessibility.
        /// </summary>
        protected CT_Uint16 m_accessability;
        protected CT_IPAddr m_defaultGw;
        protected CT_IPAddr m_dns;
        protected CT_IPAddr m_subnetMask;
        protected CT_MacAddr m_routerMacAddr;
        protected CT_Uint32 m_reserved1;
        protected CT_Uint32 m_reserved2;
        protected CT_Uint32 m_reserved3;
        protected CT_Uint32 m_reserved4;
        protected CT_Uint16 m_tcpPort;
        protected CT_IPAddr m_clientIPAddr;
        protected CT_Uint32 m_TxBw;
        protected CT_Uint32 m_RxBw;
        protected byte m_firewallCfg;
        protected CT_Uint16 m_systemQuality;
        protected CT_Uint16 m_connectedUsers;
        protected CT_Uint16 m_stability;
        protected CT_IPAddr m_externalIP;

        public readonly int SIZE;
    }
}
