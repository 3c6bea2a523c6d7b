/*
 * Declares the fields of a critical error log request element: id, length, a report type and four
 * integer report values. The class has no methods.
 */
using Prot.Enums;
using PEnums = Prot.Enums;
using SolveTo;

namespace CommEngine
{
    public class CCMP_IE_CritcalErrorLogReq
    {
        protected short m_ieId      ;
        protected short m_msgLength ;
        protected short m_reportType;
        protected int   m_report1   ;
        protected int   m_report2   ;
        protected int   m_report3   ;
        protected int   m_report4   ;

        public readonly int SIZE;
    }
}
