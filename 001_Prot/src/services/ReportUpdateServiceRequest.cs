/*
 * Binds the connection report request id and the server method "reportUpdate" to a connection
 * report element, which PrepareReq prepares.
 */
using CommEngine;
using Prot.Enums;

namespace services
{
    public class ReportUpdateServiceRequest : ServiceRequest
    {
        private CCMP_IE_ConnectionReport ccmp_ie_connectionReport;

        public ReportUpdateServiceRequest()
        : base(CCMPReqIDS.CCMP_REQ_ID_CON_REPORT)
        {
        }
        public CCMP_IE_ConnectionReport ConnectionReport
        {
            get { return ccmp_ie_connectionReport; }
            set { ccmp_ie_connectionReport = value; }
        }

        public override string MethodOnServer
        {
            get { return "reportUpdate"; }
        }

        public override void PrepareReq()
        {
            // A report assigned through ConnectionReport is kept and only re-prepared. Otherwise a
            // new one is created first.
            if (ccmp_ie_connectionReport == null)
            {
                ccmp_ie_connectionReport = new CCMP_IE_ConnectionReport();
            }
            ccmp_ie_connectionReport.PrepareIE();
        }
    }
}
