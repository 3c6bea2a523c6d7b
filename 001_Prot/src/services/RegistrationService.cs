using Prot.Enums;
using CommEngine;

namespace services
{
    /// <summary>
    /// Client registration request. It is sent to the server method named "registration".
    /// </summary>
    public class RegistrationServiceRequest : ServiceRequest
    {
        private CCMP_IE_ClientRegistrationReq req;
        public CCMP_IE_ClientRegistrationReq Req
        {
            get { return req; }
            set { req = value; }
        }

        public RegistrationServiceRequest()
            : base(CCMPReqIDS.CCMP_REQ_ID_CLIENT_REG)
        {
        }
        /// <summary>
        /// Creates a default IE when none was supplied, so PrepareIE always runs on a non-null
        /// request. A supplied IE is kept as it is.
        /// </summary>
        public override void PrepareReq()
        {
            if (req == null)
            {
                req = new CCMP_IE_ClientRegistrationReq();
            }

            req.PrepareIE();
        }

        public override string MethodOnServer
        {
            get
            {
                return "registration";
            }
        }
    }

    /// <summary>
    /// Registration response wrapper. Rsp stays null until assigned.
    /// </summary>
    public class RegistrationServiceResponse : ServiceResponse
    {
        private CCMP_IE_ClientRegistrationRsp rsp;
        public RegistrationServiceResponse()
            : base(CCMPResIDS.CCMP_RES_ID_CLIENT_REG)
        {
        }
        public CCMP_IE_ClientRegistrationRsp Rsp
        {
            get { return rsp; }
            set { rsp = value; }
        }
    }
}
