using Prot.Enums;
using SolveTo;

namespace CommEngine
{
    /// <summary>
    /// The update frequency is in minutes, and 0 means do not update. Its top value, 65535, fits in
    /// 16 bits, but it is held in a 32-bit type.
    /// </summary>
    public class CCMP_IE_StatisticFiles
    {
        // Common
        protected short m_ieId;			        
        protected short m_msgLength;  	

        // CCMP_IE_StatisticFiles set
        protected CT_Uint32 m_statisticsFileType;
        /// <summary>
        /// The type notes below refer to m_statisticsFileType. Type 2 is no longer in use.
        /// </summary>
        protected CT_Uint32 m_statisticsFileSize;	/* Relevant info:-
                                                    • StatisticsFileType = 2 - 'Wi-Fi Experience Description' - is no longer in use
                                                    • StatisticsFileType = 3 - The Jalmezo log file */

        protected CT_Uint32 m_statisticsFileUpdateFrequency;	/* Sets the rate of updating the CPE’s statistics file in minutes:
                                                                • 0 - Do not update
                                                                • '1' to '65535' - Frequency of statistics file upload (in minutes) 
                                                                Only relevant when sent within the Config Update message type */

        // Pre calculated size acquired once after construction
        public readonly int SIZE;
    }
}
