/*
 * Holds the fields of an access request element: an id, a length, SIZE and four typed fields
 * created with each instance.
 */
using SolveTo;
using Prot.Enums;

namespace CommEngine
{
    public class CCMP_IE_AccessReq
    {
        protected int m_ieId;
        protected int m_msgLength;   

        public readonly int SIZE;

        CT_CncId m_cncId = new CT_CncId(0);
        CT_CnuId m_cnuId = new CT_CnuId(0);
        CT_MacAddr m_macAddr = new CT_MacAddr();
        CT_SSID m_ssId = new CT_SSID();
    }
}
