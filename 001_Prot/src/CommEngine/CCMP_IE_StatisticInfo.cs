/*
 * Holds a statistics element: a 16-bit id and length followed by fourteen CT_Uint16 values, among
 * them several alpha values and consecutive failure counters.
 */
using Prot.Enums;
using SolveTo;

namespace CommEngine
{
    public class CCMP_IE_StatisticInfo
    {
        /// <summary>
        /// A signed short covers the uint16 range only up to 32767; higher values read back
        /// negative.
        /// </summary>
        protected short         m_ieId;   //uint16
        protected short         m_msgLength;        //uint16
        protected CT_Uint16     m_periodicStatisticsFreqTime;//uint16
        protected CT_Uint16     m_consecutiveTransactionFailureCounter;//uint16
        protected CT_Uint16     m_alphaRssi;//uint16
        protected CT_Uint16     m_alphaF1;//uint16
        protected CT_Uint16     m_alphaF2;//uint16
        protected CT_Uint16     m_alphaF3;//uint16
        protected CT_Uint16     m_alphaF45;//uint16
        protected CT_Uint16     m_alphahttp;//uint16
        protected CT_Uint16     m_f1ConsecutiveFailures;//uint16
        protected CT_Uint16     m_f2ConsecutiveFailures;//uint16
        protected CT_Uint16     m_f3ConsecutiveFailures;//uint16
        protected CT_Uint16     m_f45ConsecutiveFailures;//uint16
        protected CT_Uint16     m_f45HttpConsecutiveFailures;
        protected CT_Uint16     m_numOfErrorKB;//uint16
        
        public readonly int SIZE;
    }
}
