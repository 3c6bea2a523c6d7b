/*
 * Builds the connect request element from the current client state. PrepareIE sets the element id
 * and a session cookie, and fills every CT_ field from the profile and WiFi layers. It then logs
 * the access point id, the IP and both version numbers. Each call rebuilds these fields from fresh
 * values.
 */
using System;
using System.Text;
using System.Net;
using SolveTo;
using Prot.Enums;
using Prot;
using PEnums = Prot.Enums;
using Util;
using WiFi;

namespace CommEngine
{
    /// <summary>
    /// Connect Request IE.
    /// This data structure is used on client's connect request. 
    /// Only when authenticating is done.    
    /// </summary>
    public class CCMP_IE_ConnectReqV3 : CCMP_IE_Req
    {
        protected short m_ieId;
        protected short m_msgLength;
        protected byte[] m_cookie = null;

        public readonly int SIZE;

        public override void PrepareIE()
        {
            m_ieId = (short)CCMPIEIDS.CCMP_IE_ID_CONNECT_REQ;
            // The cookie holds the session id's raw bytes in the machine's native byte order, as
            // BitConverter produces them.
            m_cookie = BitConverter.GetBytes(Profs.Client.CurrSessionID);
            m_featureBitMap = new CT_Uint32(0);
            m_cnuId = new CT_CnuId(Profs.User.CurrUserID);
            m_cnrId = new CT_CnrID(Profs.Client.CurrAccessPointID);
            m_macAddr = new CT_MacAddr(WiFiImpl.GetAssociatedMacAddrOldFrmt());
            m_ssid = new CT_SSID(Util.Globals.Cnvrt2SrvrEncoding(WiFiImpl.GetAssociatedSSID()));
            IPAddress myIPAddr = WiFiImpl.GetIPAddress();
            // If the WiFi layer has no IP address, the IP field takes the server profile's
            // UnresolvedIPAddr instead.
            if (myIPAddr != null)
                m_ipAddr = new CT_IPAddr(myIPAddr.GetAddressBytes());
            else
                m_ipAddr = Profs.Server.UnresolvedIPAddr;
            
            m_clientSwVer = new CT_Uint32(Profs.Client.SWVersionAsUInt);
            // The second version field is set to the fixed value 3 and is not read from any
            // profile.
            m_condorSwVer = new CT_Uint32(3);
            Log.SrvrLog("cnr: {0}, IP: {1}, clntVer: {2}, cndrVer: {3}", 
                m_cnrId.Value, m_ipAddr.ToString(), m_clientSwVer.Value, m_condorSwVer.Value);
        }

        protected CT_Uint32 m_featureBitMap = new CT_Uint32();
        protected CT_CnuId m_cnuId = new CT_CnuId(0);
        protected CT_CnrID m_cnrId = new CT_CnrID();
        protected CT_MacAddr m_macAddr = new CT_MacAddr();
        protected CT_SSID m_ssid = new CT_SSID();
        protected CT_IPAddr m_ipAddr = new CT_IPAddr();
        protected CT_Uint32 m_clientSwVer = new CT_Uint32();
        protected CT_Uint32 m_condorSwVer = new CT_Uint32();
    }
}
