/*
 * Describes one access point for a topology request. It holds the point's identity (CNR ID, SSID,
 * MAC), a measurement mask, band, cipher and key index, accessibility, gateway, DNS, subnet mask,
 * router MAC and service type, a version word and three reserved words, followed by averaged RSSI,
 * RSSI variance, modulation, retransmissions, and ping delay and variance. Every CT_ field gets a
 * default instance when the object is constructed, so a fresh element can be read without null
 * checks. The class is only storage: each property reads or replaces one field, and nothing checks
 * assigned values, so a caller may set null.
 */
using SolveTo;

namespace CommEngine
{
    public class CCMP_IE_TopologyReqV3
    {
        private int m_ieId;
        private int m_msgLength;

        /// <summary>
        /// These initializers run on every construction, so two instances never share field objects
        /// unless a caller assigns the same one to both.
        /// </summary>
        private CT_CnrID m_cnrId = new CT_CnrID();
        private CT_SSID m_ssId = new CT_SSID();
        /// <summary>
        /// The parameterless CT_MacAddr leaves its byte array null, so this MAC and RouterMacAddr
        /// hold no bytes until they are replaced.
        /// </summary>
        private CT_MacAddr m_macAddr = new CT_MacAddr();
        private CT_MeasurementType m_measurmentMask = new CT_MeasurementType();
        /// <summary>
        /// Starts as CT_NetworkType.INFRASTRUCTURE rather than an empty instance, so a new request
        /// already carries a network type.
        /// </summary>
        private CT_NetworkType m_apBand = new CT_NetworkType(CT_NetworkType.INFRASTRUCTURE);
        /// <summary>
        /// Starts with ECipher.NONE, so an element that is never assigned a cipher reports NONE.
        /// </summary>
        private CT_Cipher m_encType = new CT_Cipher(Prot.Enums.ECipher.NONE);
        /// <summary>
        /// A plain byte with no initializer, so it is 0 until set, and any value from 0 to 255 is
        /// accepted.
        /// </summary>
        private byte m_keyEncIdx;
        /// <summary>
        /// Typed CT_Accessibility here, while the response stores its same-named value as a
        /// CT_Uint16, so the two cannot be assigned to each other directly.
        /// </summary>
        private CT_Accessibility m_accessability = new CT_Accessibility();
        private CT_IPAddr m_defaultGw = new CT_IPAddr();
        private CT_IPAddr m_dns = new CT_IPAddr();
        private CT_IPAddr m_subnetMask = new CT_IPAddr();
        private CT_MacAddr m_routerMacAddr = new CT_MacAddr();
        private CT_ApServiceType m_apServiceType = new CT_ApServiceType();
        private CT_Uint32 m_topologyBasicVer = new CT_Uint32();
        private CT_Uint32 m_reserved2 = new CT_Uint32();
        private CT_Uint32 m_reserved3 = new CT_Uint32();
        private CT_Uint32 m_reserved4 = new CT_Uint32();

        /// <summary>
        /// These measurement values exist only in the request. The response type has port,
        /// bandwidth and quality fields in their place.
        /// </summary>
        private CT_Uint32 m_avgRssi = new CT_Uint32();
        private CT_Uint32 m_rssiVariance = new CT_Uint32();
        private CT_Uint16 m_avgModulation = new CT_Uint16();
        private CT_Uint16 m_avgRetrans = new CT_Uint16();
        private CT_Uint16 m_pingAvgDelay = new CT_Uint16();
        private CT_Uint16 m_pingVariance = new CT_Uint16();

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

        public CT_SSID SsId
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

        public CT_NetworkType ApBand
        {
            get { return m_apBand; }
            set { m_apBand = value; }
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

        public CT_Accessibility Accessability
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

        public CT_Uint32 AvgRssi
        {
            get { return m_avgRssi; }
            set { m_avgRssi = value; }
        }

        public CT_Uint32 RssiVariance
        {
            get { return m_rssiVariance; }
            set { m_rssiVariance = value; }
        }

        public CT_Uint16 AvgModulation
        {
            get { return m_avgModulation; }
            set { m_avgModulation = value; }
        }

        public CT_Uint16 AvgRetrans
        {
            get { return m_avgRetrans; }
            set { m_avgRetrans = value; }
        }

        public CT_Uint16 PingAvgDelay
        {
            get { return m_pingAvgDelay; }
            set { m_pingAvgDelay = value; }
        }

        public CT_Uint16 PingVariance
        {
            get { return m_pingVariance; }
            set { m_pingVariance = value; }
        }
    }
}
