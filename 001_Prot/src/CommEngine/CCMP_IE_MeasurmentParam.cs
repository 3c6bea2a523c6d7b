/*
 * Declares the measurement parameter element. It holds an id and length, fourteen 16-bit values
 * for RSSI and ping smoothing, selection, roaming, accessibility, silence and aging, and one IP
 * address for the internet check.
 */
using PEnums = Prot.Enums;
using SolveTo;

namespace CommEngine
{
    /// <summary>
    /// This IE used to push the measurements parameters
    /// </summary>
    public class CCMP_IE_MeasurmentParam
    {
        protected short m_ieId;
        protected short m_msgLength;
        protected CT_Uint16 m_alphaRssi;
        protected CT_Uint16 m_alphaPing;
        protected CT_Uint16 m_pingTTL;
        protected CT_Uint16 m_sysqSelect;
        protected CT_Uint16 m_sysqRoam;
        protected CT_Uint16 m_accessibilityInternet;
        protected CT_Uint16 m_accessibilitySignaling;
        protected CT_Uint16 m_silenceInterval;
        protected CT_Uint16 m_pingInterval;
        protected CT_Uint16 m_silence;
        protected CT_Uint16 m_maxSelected;
        protected CT_Uint16 m_maxAging;
        protected CT_Uint16 m_constRssi;
        protected CT_Uint16 m_favBonus;
        /// <summary>
        /// This is a CT_IPAddr, whose Value getter returns a copy of the first four stored bytes.
        /// </summary>
        protected CT_IPAddr m_inetCheckAddr;
        public readonly int SIZE;
        
    }
}
