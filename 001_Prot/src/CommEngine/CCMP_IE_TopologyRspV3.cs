/*
 * Describes one access point in a topology response; TopologyServiceResponse carries an array of
 * these. It repeats the request's identity and network fields, with NetworkType in place of ApBand
 * and accessibility as a CT_Uint16. In place of measurements it adds the TCP port, client and
 * external IP addresses, transmit and receive bandwidth, a firewall byte, system quality, a
 * connected user count and stability. No field has an initializer, so each property returns its
 * type's default until assigned, and each one simply reads or replaces one field.
 */
using SolveTo;
using Util;

namespace CommEngine
{
    public class CCMP_IE_TopologyRspV3 
    {
        private int m_ieId;
        private int m_msgLength;

        /// <summary>
        /// Unlike the request, none of these are created up front, so code reading a response that
        /// omits a value must expect null for class-typed fields.
        /// </summary>
        private CT_CnrID m_cnrId;
        private CT_SSID m_ssId;
        private CT_MacAddr m_macAddr;
        private CT_MeasurementType m_measurmentMask;
        /// <summary>
        /// Holds the same CT_NetworkType as the request's ApBand field, under a different name.
        /// </summary>
        private CT_NetworkType m_networkType;
        private CT_Cipher m_encType;
        /// <summary>
        /// A plain byte, 0 until set.
        /// </summary>
        private byte m_keyEncIdx;
        /// <summary>
        /// A CT_Uint16 rather than the request's CT_Accessibility, so values cannot be copied
        /// between the two types without conversion.
        /// </summary>
        private CT_Uint16 m_accessability;
        private CT_IPAddr m_defaultGw;
        private CT_IPAddr m_dns;
        private CT_IPAddr m_subnetMask;
        private CT_MacAddr m_routerMacAddr;
        private CT_ApServiceType m_apServiceType;
        /// <summary>
        /// The version word and the three reserved words match the request's fields of the same
        /// names and types.
        /// </summary>
        private CT_Uint32 m_topologyBasicVer;
        private CT_Uint32 m_reserved2;
        private CT_Uint32 m_reserved3;
        private CT_Uint32 m_reserved4;

        /// <summary>
        /// The fields from here on have no counterpart in the request.
        /// </summary>
        private CT_Uint16 m_tcpPort;
        private CT_IPAddr m_clientIPAddr;
        private CT_Uint32 m_TxBw;
        private CT_Uint32 m_RxBw;
        /// <summary>
        /// A raw byte. The class stores any value from 0 to 255 and gives it no meaning.
        /// </summary>
        private byte m_firewallCfg;
        /// <summary>
        /// SystemQuality, ConnectedUsers and Stability are all CT_Uint16 values, stored as given.
        /// </summary>
        private CT_Uint16 m_systemQuality;
        private CT_Uint16 m_connectedUsers;
        private CT_Uint16 m_stability;
        /// <summary>
        /// Kept apart from ClientIPAddr; the two are independent fields and nothing here relates
        /// them.
        /// </summary>
        private CT_IPAddr m_externalIP;

        public readonly int SIZE;

        public int IeId
        {
            get { return m_ieId; }
            set { m_ieId = value; }
        }

        public int MsgLength
        {
            get { return m_msgLength; }
            set { m_msgLength = value; }
        }

        public CT_CnrID CnrId
        {
            get { return m_cnrId; }
            set { m_cnrId = value; }
        }


        public  CT_SSID SsId
        {
            get { return m_ssId; }
            set { m_ssId = value; }
        }

        public CT_MacAddr MacAddr
        {
            get { return m_macAddr; }
            set { m_macAddr = value; }
        }

        public CT_MeasurementType MeasurmentMask
        {
            get { return m_measurmentMask; }
            set { m_measurmentMask = value; }
        }

        public CT_NetworkType NetworkType
        {
            get { return m_networkType; }
            set { m_networkType = value; }
        }

        public CT_Cipher EncType
        {
            get { return m_encType; }
            set { m_encType = value; }
        }

        public byte KeyEncIdx
        {
            get { return m_keyEncIdx; }
            set { m_keyEncIdx = value; }
        }

        public CT_Uint16 Accessability
        {
            get { return m_accessability; }
            set { m_accessability = value; }
        }

        public CT_IPAddr DefaultGw
        {
            get { return m_defaultGw; }
            set { m_defaultGw = value; }
        }

        public CT_IPAddr Dns
        {
            get { return m_dns; }
            set { m_dns = value; }
        }

        public CT_IPAddr SubnetMask
        {
            get { return m_subnetMask; }
            set { m_subnetMask = value; }
        }

        public CT_MacAddr RouterMacAddr
        {
            get { return m_routerMacAddr; }
            set { m_routerMacAddr = value; }
        }

        public CT_ApServiceType ApServiceType
        {
            get { return m_apServiceType; }
            set { m_apServiceType = value; }
        }

        public CT_Uint32 TopologyBasicVer
        {
            get { return m_topologyBasicVer; }
            set { m_topologyBasicVer = value; }
        }

        public CT_Uint32 Reserved2
        {
            get { return m_reserved2; }
            set { m_reserved2 = value; }
        }

        public CT_Uint32 Reserved3
        {
            get { return m_reserved3; }
            set { m_reserved3 = value; }
        }

        public CT_Uint32 Reserved4
        {
            get { return m_reserved4; }
            set { m_reserved4 = value; }
        }

        public CT_Uint16 TcpPort
        {
            get { return m_tcpPort; }
            set { m_tcpPort = value; }
        }

        public CT_IPAddr ClientIPAddr
        {
            get { return m_clientIPAddr; }
            set { m_clientIPAddr = value; }
        }

        public CT_Uint32 TxBw
        {
            get { return m_TxBw; }
            set { m_TxBw = value; }
        }

        public CT_Uint32 RxBw
        {
            get { return m_RxBw; }
            set { m_RxBw = value; }
        }

        public byte FirewallCfg
        {
            get { return m_firewallCfg; }
            set { m_firewallCfg = value; }
        }

        public CT_Uint16 SystemQuality
        {
            get { return m_systemQuality; }
            set { m_systemQuality = value; }
        }

        public CT_Uint16 ConnectedUsers
        {
            get { return m_connectedUsers; }
            set { m_connectedUsers = value; }
        }

        public CT_Uint16 Stability
        {
            get { return m_stability; }
            set { m_stability = value; }
        }

        public CT_IPAddr ExternalIP
        {
            get { return m_externalIP; }
            set { m_externalIP = value; }
        }
    }
}
