using Prot.Enums;

namespace services
{
    /// <summary>
    /// Connection report response. Success is false until set.
    /// </summary>
    public class ReportUpdateServiceResponse : ServiceResponse
    {
        private bool m_success;
        public ReportUpdateServiceResponse() : base(CCMPResIDS.CCMP_RES_ID_CON_REPORT)
        {
        }
        public bool Success
        {
            get { return m_success; }
            set { m_success = value; }
        }
    }
}
