using System;

namespace CommEngine
{
    /// <summary>
    /// Client registration element. Its fields keep their default objects until PrepareIE replaces
    /// them.
    /// </summary>
    public class CCMP_IE_ClientRegistrationReq : CCMP_IE_Req
    {
        private int m_ieId;        //IE ID
		private int m_msgLength;   //Message Length
    
        public int IeId
        {
            get
            {
                return m_ieId;
            }
            set
            {
                m_ieId = value;
            }
        }
    
        public int MsgLength
        {
            get
            {
                return m_msgLength;
            }
            set
            {
                m_msgLength = value;
            }
        }
    
	private SolveTo.CT_Uint32 m_swVersion = new SolveTo.CT_Uint32();	// Client software version
	private SolveTo.CT_Uint32 m_featurereMap = new SolveTo.CT_Uint32();	// Features map
	private SolveTo.CT_MacAddr m_macAddr = new SolveTo.CT_MacAddr();	// Adapter MAC address
	private SolveTo.CT_Uint32 m_osMajor = new SolveTo.CT_Uint32() ;		// Major OS version
	private SolveTo.CT_Uint32 m_osMinor = new SolveTo.CT_Uint32();		// Minor OS version
	private SolveTo.CT_Uint16 m_osServicePack = new SolveTo.CT_Uint16();	// OS service pack version
	
	public SolveTo.CT_Uint32 SwVersion
	{
	    get
	    {
	    	return m_swVersion;
	    }
	    
	    set
	    {
	      m_swVersion = value;	
	    }
	}
	
	public SolveTo.CT_Uint32 FeaturereMap
	{
		get
		{
			return m_featurereMap;
		}
		set
		{
			m_featurereMap = value;
		}
	}
	
	public SolveTo.CT_MacAddr MacAddr
	{
		get
		{
			return m_macAddr;
		}
		set
		{
			m_macAddr = value;
		}
	}
	
	public SolveTo.CT_Uint32 OsMajor
	{
		get
		{
			return m_osMajor;
		}
		set
		{
			m_osMajor = value;
		}
	}
	
	public SolveTo.CT_Uint32 OsMinor
	{
		get
		{
			return m_osMinor;
		}
		set
		{
			m_osMinor = value;
		}
	}

	public SolveTo.CT_Uint16 OsServicePack
	{
		get
		{
			return m_osServicePack;
		}
		set
		{
			m_osServicePack = value;
		}
	}
	
	    /// <summary>
	    /// Replaces every field from the client profile and the running OS. MsgLength is not
	    /// touched here.
	    /// </summary>
	    public override void PrepareIE()
        {
            m_ieId = (int)Prot.Enums.CCMPIEIDS.CCMP_IE_ID_CLIENT_REG_REQ;
            m_swVersion = new SolveTo.CT_Uint32(Prot.Profs.Client.SWVersionAsUInt);
            // Uses the adapter's own MAC from the profile, not the MAC of the associated spot that
            // the connect and login elements send.
            m_macAddr = new SolveTo.CT_MacAddr(Prot.Profs.Client.AdapterMacAddr);
            // The major version is sent offset by 1000, so a major version of 5 goes out as 1005.
            m_osMajor = new SolveTo.CT_Uint32(System.Environment.OSVersion.Version.Major + 1000);
            m_osMinor = new SolveTo.CT_Uint32(System.Environment.OSVersion.Version.Minor);
            // Math.Max clamps a negative MajorRevision to 0 before it goes into the unsigned
            // 16-bit field.
            m_osServicePack = new SolveTo.CT_Uint16(System.Math.Max(System.Environment.OSVersion.Version.MajorRevision, (short)0));
            m_featurereMap = new SolveTo.CT_Uint32(0);			// Reserved features map
        }
    }
}
