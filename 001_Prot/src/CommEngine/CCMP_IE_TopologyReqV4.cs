using SolveTo;
using Util;

namespace CommEngine
{
    /// <summary>
    /// Topology request IE, version 4. Every field is created in its initializer, so none is null
    /// before it is filled.
    /// </summary>
    public class CCMP_IE_TopologyReqV4
    {
    protected int m_ieId;        //IE ID
	protected int m_msgLength;   //Message Length

	protected byte m_keyEncIdx;		//index to the key encryption scheme
	protected byte m_MappingType;     // the CNR mapping type

    protected CT_CnrID m_cnrId = new CT_CnrID();					//CNR ID
	protected CT_SSID m_ssId = new CT_SSID();			    //SSID
	protected CT_MacAddr m_macAddr = new CT_MacAddr();				//MAC address
	protected CT_MeasurementType m_measurmentMask = new CT_MeasurementType();    //Measurement mask
	/// <summary>
	/// Band defaults to infrastructure and encryption to none until set.
	/// </summary>
	protected CT_NetworkType m_apBand = new CT_NetworkType(CT_NetworkType.INFRASTRUCTURE);    // Band Mask
	protected CT_Cipher  m_encType = new CT_Cipher(Prot.Enums.ECipher.NONE);    // Encryption type 
	protected CT_Accessibility m_accessability = new CT_Accessibility();           //Scanned AP accessability
	protected CT_IPAddr m_defaultGw = new CT_IPAddr();			//Default gateway
	protected CT_IPAddr m_dns = new CT_IPAddr();					// DNS IP
	protected CT_IPAddr m_subnetMask = new CT_IPAddr();			// AP subnet mask IP
	protected CT_MacAddr m_routerMacAddr = new CT_MacAddr();		// External router MAC address
	protected CT_ApServiceType m_apServiceType = new CT_ApServiceType();
	protected CT_Uint32 m_topologyBasicVer = new CT_Uint32() ;
	protected CT_Uint32 m_reserved2 = new CT_Uint32();				//Reserved
	protected CT_Uint32 m_reserved3 = new CT_Uint32();				//Reserved
	protected CT_Uint32 m_reserved4 = new CT_Uint32();				//Reserved
	/// <summary>
	/// Signal and ping figures are kept as an average plus a variance, which describes their spread
	/// rather than a single sample.
	/// </summary>
	protected CT_Uint32 m_avgRssi = new CT_Uint32();				//AvgRssi (signal strength)
	protected CT_Uint32 m_rssiVariance = new CT_Uint32();			//Variance (signal strength)
	protected CT_Uint16 m_avgModulation = new CT_Uint16();			//Avg Modulation
	protected CT_Uint16 m_avgRetrans = new CT_Uint16();			//Avg Retransmissions
	protected CT_Uint16 m_pingAvgDelay = new CT_Uint16();			//Ping results - AVG Delay
	protected CT_Uint16 m_pingVariance = new CT_Uint16();			//Ping results - Variance
	protected CT_Uint32 m_locationVer = new CT_Uint32();        
	protected CT_Uint32 m_mapperVer = new CT_Uint32() ;          
    /// <summary>
    /// Reported position, held as latitude and longitude doubles.
    /// </summary>
    protected CT_Double m_reportedLat  = new CT_Double() ;
    protected CT_Double m_reportedLong = new CT_Double() ;
    
	    public static readonly int SIZE;
    }
}
