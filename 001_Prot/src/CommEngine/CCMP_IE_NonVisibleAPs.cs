/*
 * Holds an element id, a length, a 16-bit count and an array of CT_CnrID values.
 */
using Prot.Enums;
using SolveTo;

namespace CommEngine
{
    public class CCMP_IE_NonVisibleAPs
    {
        protected int m_ieId;

        protected int m_msgLength;

        protected CT_Uint16 m_apCount;//uint16

        protected CT_CnrID[] m_aps;
    }
}
