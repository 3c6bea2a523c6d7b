using Prot.Enums;
using Util;
using CommEngine;
using SolveTo;
using WiFi;


namespace services
{
    public class TopologyServiceRequest : ServiceRequest
    {
        /// <summary>
        /// Static, so one manager is shared by all topology requests.
        /// </summary>
        private static ITopologyMan m_TplgyMngr;
        private CCMP_IE_TopologyReqV3[] req;
        public CCMP_IE_TopologyReqV3[] Req
        {
            get { return req; }
            set { req = value; }
        }
        private string clientIP;
        public string ClientIP
        {
            get { return clientIP; }
            set { clientIP = value; }
        }

        public static ITopologyMan TplgyMngr {
            get { return m_TplgyMngr; }
            set { m_TplgyMngr = value; }
        }

        public TopologyServiceRequest()
            : base(CCMPReqIDS.CCMP_REQ_ID_TOPOLOGY_REQ)
        {
        }
        /// <summary>
        /// Without a topology manager, req keeps whatever it held before, which is null on a new
        /// request.
        /// </summary>
        public override void PrepareReq()
        {
            if (m_TplgyMngr != null)
                req = m_TplgyMngr.GetTopologyList();

            clientIP = WiFiImpl.GetIPAddress().ToString();
        }

        public override string MethodOnServer
        {
            get
            {
                return "topology";
            }
        }
    }
}
