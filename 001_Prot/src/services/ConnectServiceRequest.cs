/*
 * Binds the connect request id and the server method "connect" to a ConnectReqV3 element.
 * PrepareReq creates that element when none was assigned and refreshes it on every call.
 */
using CommEngine;
using Util;
using WiFi;
using Prot;
using Prot.Enums;

namespace services
{
    public class ConnectServiceRequest : ServiceRequest
    {
        private CCMP_IE_ConnectReqV3 req;

        public ConnectServiceRequest()
            : base(CCMPReqIDS.CCMP_REQ_ID_CON_REQ)
        {
        }

        public CCMP_IE_ConnectReqV3 Req
        {
            get { return req; }
            set { req = value; }
        }

        public override void PrepareReq()
        {
            if (req == null)
            {
                req = new CCMP_IE_ConnectReqV3();
            }
            req.PrepareIE();
        }

        public override string MethodOnServer
        {
            get { return "connect"; }
        }

    }
}
