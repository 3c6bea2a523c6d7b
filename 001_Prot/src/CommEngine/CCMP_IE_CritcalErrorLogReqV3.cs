/*
 * Declares the fields of the V3 critical error log element. It adds a reporting module, an error
 * id and a severity byte ahead of the four integer report values.
 */
using Prot.Enums;
using PEnums = Prot.Enums;
using SolveTo;

namespace CommEngine
{
    public class CCMP_IE_CritcalErrorLogReqV3
    {
        protected short m_ieId;
        protected short m_msgLength;
        protected short m_reportType;
        protected short m_repotingModule;
        protected int m_errorId;
        protected byte m_severity;
        protected int m_report1;
        protected int m_report2;
        protected int m_report3;
        protected int m_report4;

        public readonly int SIZE;
    }
}
