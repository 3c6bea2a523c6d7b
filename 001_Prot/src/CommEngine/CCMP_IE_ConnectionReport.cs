using System.Collections.Generic;
using SolveTo;
using Prot.Enums;
using Util;
using WiFi;

namespace CommEngine
{
    public class CCMP_IE_ConnectionReport : CCMP_IE_Req
    {
        // Common
        protected int m_ieId;			
        protected int m_msgLength;  

        // CCMP_IE_ConnectionReport set
        // Cnr ID is obtained from the completed AP List. This list is kept by the client through its life cycle
        // thus granting the client with a ful mapping of macAddress -> Cnr
		protected CT_CnrID m_cnr;							// 8 bytes		: Mandatory	: The CNR Id
		protected CT_MacAddr m_macAddr;						// 6 bytes		: Conditional	: Mandatory for Atheros (MAC Address of the device)
		protected CT_ConntectionQuality m_connQ;		// 1 bytes		: Mandatory	: The Connection Quality
        protected byte m_roamingReson;                      // Handover reason 
		protected CT_IPAddr m_ipAddr;						// 4 bytes		: Mandatory	: The IP address 
		protected CT_IPAddr m_subnet;						// 4 bytes		: Mandatory	: Subnet reported for IP

		// Pre calculated size acquired once after construction
		public readonly int SIZE;

        // Being sent once upon construction of the connection report message.
        public static Prot.ServerObjs.Req.IApFinder ApFinder = null;

        /// <summary>
        /// Sets Profs.Client.CurrAccessPointID as a side effect. Requests prepared afterwards, such
        /// as ServiceHeader.Prepare, pick up the access point decided here.
        /// </summary>
        public override void PrepareIE()
        {
            m_ieId = (int)CCMPIEIDS.CCMP_IE_ID_CONNECT_REPORT;
            m_macAddr = new CT_MacAddr(WiFiImpl.GetAssociatedMacAddrOldFrmt());

            // Init our current connection essence with its safe values; might be overiden
            byte connQ = 0;
            System.Net.IPAddress IPAddress = WiFiImpl.GetIPAddress();
            if (IPAddress != null)
            {
                m_ipAddr = new CT_IPAddr(IPAddress.GetAddressBytes());
            }
            else
            {
                m_ipAddr = Prot.Profs.Server.UnresolvedIPAddr;
            }
            // The subnet is always the unresolved address; no subnet is looked up.
            m_subnet = Prot.Profs.Server.UnresolvedIPAddr;

            Prot.APInfo connectedAP = null;
            // ApFinder is static and may be unset. The spot then counts as not found and the
            // unknown access point ID is used.
            if( ApFinder !=null)
            {
                connectedAP = ApFinder.FindAPInList(WiFiImpl.GetAssociatedMacAddrStr());
            }
            if (connectedAP != null)
            {
                // Quality is twice the strength value, so a strength of 3 gives 6.
                connQ = (byte)((byte)connectedAP.StrengthType * 2);
                m_connQ = new CT_ConntectionQuality(connQ);
                Prot.Profs.Client.CurrAccessPointID = connectedAP.CnrID;
            }
            else
            {
                m_connQ = new CT_ConntectionQuality(connQ);
                Prot.Profs.Client.CurrAccessPointID = BaseParams.InitCfg.UnknownAccessPointID;
            }
            // Must follow the branch above, which sets CurrAccessPointID on both paths.
            m_cnr = new CT_CnrID(Prot.Profs.Client.CurrAccessPointID);

            Log.SrvrLog("cnr:{0} IP:{1}, MAC:{2}", m_cnr.Value, m_ipAddr.ToString(), m_macAddr.ToString());
        }
    }
}
