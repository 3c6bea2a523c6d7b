/*
 * Contract that returns an array of CCMP_IE_TopologyReqV3 elements.
 */
using CommEngine;

namespace services
{
    public interface ITopologyMan
    {
        CCMP_IE_TopologyReqV3[] GetTopologyList();
    }
}
