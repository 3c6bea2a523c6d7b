/*
 * Binds the login request id and the server method "login" to a login element. PrepareReq creates
 * the element unless one was set through Req, then calls its PrepareIE.
 */
using CommEngine;
using Prot.Enums;

namespace services
{
    public class LoginServiceRequest : ServiceRequest
    {
        private CCMP_IE_LoginReq req;

        public LoginServiceRequest()
            : base(CCMPReqIDS.CCMP_REQ_ID_LOGIN_REQ)
        {
        }

        public CCMP_IE_LoginReq Req
        {
            get { return req; }
            set { req = value; }
        }

        public override void PrepareReq()
        {
            if (req == null)
            {
                req = new CCMP_IE_LoginReq();
            }
            req.PrepareIE();
        }

        public override string MethodOnServer
        {
            get { return "login"; }
        }

    }
}
