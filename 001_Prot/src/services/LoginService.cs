using Prot.Enums;
using Util;
using CommEngine;



namespace services
{
    /// <summary>
    /// Login reply. Response stays null until someone sets it.
    /// </summary>
    public class LoginServiceResponse : ServiceResponse
    {
        private CCMP_IE_LoginRsp m_response = null;
        public LoginServiceResponse()
            : base(CCMPResIDS.CCMP_RES_ID_LOGIN_RES)
        {
        }

        public CCMP_IE_LoginRsp Response
        {
            get { return m_response; }
            set { m_response = value; }
        }

    }
}
