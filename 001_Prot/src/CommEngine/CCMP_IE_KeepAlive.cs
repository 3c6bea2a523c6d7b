/*
 * Declares a keep-alive element's fields: id, length, connection quality, bandwidth consumption,
 * and transmit and receive byte and packet counters.
 */
using PEnums = Prot.Enums;
using SolveTo;

namespace CommEngine
{
    public class CCMP_IE_KeepAlive
    {
        protected short m_ieId;
        protected short m_msgLength;
        protected CT_ConntectionQuality m_connectionQuality;
        protected short m_bwConsumptions;
        protected int m_txBytes;
        protected int m_rxBytes;
        protected int m_txPackets;
        protected int m_rxPackets; 
    }
}
