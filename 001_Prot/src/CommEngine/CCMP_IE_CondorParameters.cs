using Util;

namespace CommEngine
{
    /// <summary>
    /// Client tuning parameters IE. Most timings come in pairs: a base value, then a long variant
    /// further down, mostly in milliseconds.
    /// </summary>
    public class CCMP_IE_CondorParameters
    {
        protected short m_ieId;			//IE Identifier
		protected short m_msgLength;	//Message length in bytes including the header

		protected SolveTo.CT_Uint32 m_f1AssociationTime;
		protected SolveTo.CT_Uint32 m_f2FourWayHandshakeTimeMsg1;
		protected SolveTo.CT_Uint32 m_f2FourWayHandshakeTimeMsg3;
		protected SolveTo.CT_Uint32 m_f2GroupWayHandshakeTime;  //(msec)
		protected SolveTo.CT_Uint32 m_f3JalmezoDhcpTimeout;
		protected SolveTo.CT_Uint32 m_f4IpCollisionArpsTimeout;
		protected SolveTo.CT_Uint32 m_f4RefreshArpTableTimeout;
		protected SolveTo.CT_Uint32 m_shortSilenceMeasureCycle;  //(msec) - time measure units for the threshold
		protected SolveTo.CT_Uint32 m_shortSilencePeriod;   //(msec)
		protected SolveTo.CT_Uint32 m_shortSilencePacketThreshold;
		/// <summary>
		/// Long counterparts of the timers above. Each has the same meaning as its short twin.
		/// </summary>
		protected SolveTo.CT_Uint32 m_f1LongAssociationTime; //(msec)
		protected SolveTo.CT_Uint32 m_f2LongFourWayHandshakeTimeMsg1; //(msec)
		protected SolveTo.CT_Uint32 m_f2LongFourWayHandshakeTimeMsg3; //(msec)
		protected SolveTo.CT_Uint32 m_f2LongGroupWayHandshake; //(msec)
		protected SolveTo.CT_Uint32 m_f3LongJalmezoDhcpTimeout; //(msec) - resend after timeout
		protected SolveTo.CT_Uint32 m_f4LongIpCollisionArpsTimeout; //(msec)
		protected SolveTo.CT_Uint32 m_f4LongRefreshArpsTableTimeout; //(msec)
		protected SolveTo.CT_Uint32 m_longSilenceMeasureCycle;  //(msec) - time measure units for the threshold
		protected SolveTo.CT_Uint32 m_longSilencePeriod;  //(msec)
		protected SolveTo.CT_Uint32 m_longSilencePacketThreshold;
		/// <summary>
		/// A single byte flag, unlike the 32-bit fields around it.
		/// </summary>
		protected byte m_syslogEnable;
		/// <summary>
		/// Zero disables static allocation, so the address is obtained dynamically instead.
		/// </summary>
		protected SolveTo.CT_Uint32 m_staticIpAllocationTrailsNo;   // 0 disable, dynamic
		protected SolveTo.CT_Uint32 m_timeBetweenDriverMonitoring;  // [in msec]
		protected SolveTo.CT_Uint32 m_driverDebugLevel; 
		public readonly int SIZE;

		public CCMP_IE_CondorParameters()
        {
        }
    }
}
