/*
 * Declares the roaming parameter element: id, length and four 16-bit thresholds for missed
 * beacons, transmit retries, transmit rate and low RSSI.
 */
using SolveTo;

namespace CommEngine
{
    public class CCMP_IE_RoamingParameters
    {
        protected short m_ieId;
        protected short m_msgLength;
        protected CT_Uint16 m_missBeaconsThreshold;
        protected CT_Uint16 m_txRetryThreshold;
        protected CT_Uint16 m_txRateThreshold;
        protected CT_Uint16 m_lowRSSIThreshold;
        public readonly int SIZE;
    }
}
