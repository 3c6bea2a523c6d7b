/*
 * A topology response carrying an array of CCMP_IE_TopologyRspV3 elements; Rsp stays null until
 * assigned.
 */
using CommEngine;

namespace services
{
    public class TopologyServiceResponse : ServiceResponse
    {
        private CCMP_IE_TopologyRspV3[] rsp;

        public TopologyServiceResponse() : base(Prot.Enums.CCMPResIDS.CCMP_RES_ID_TOPOLOGY_RES)
		{
		}

        public CCMP_IE_TopologyRspV3[] Rsp
        {
			get{ return rsp; }
			set { rsp = value; }
        }
    }
}
