/*
 * Declares the fields of a client log file request element: id and length, report details, a
 * session id, and a log file buffer with its length. The class has no methods.
 */
using Prot.Enums;
using SolveTo;
using Prot;
namespace CommEngine
{
    public class CCMP_IE_ClientLogFileReq
    {
        protected short m_ieId      ;
        protected short m_msgLength ;
        protected short m_reportType;
        protected short m_repotingModule;
        protected int   m_errorId   ;
        protected byte  m_severity  ;
        protected int  m_sessionID;
        protected short m_LogFileLength;
        protected byte [] m_LogFile;
    }
}
