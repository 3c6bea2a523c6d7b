using SolveTo;

namespace CommEngine
{
    /// <summary>
    /// Registration response IE carrying the status and CNC ID returned for a registration request.
    /// Its fields are private, so they are read and written only through these properties.
    /// </summary>
    public class CCMP_IE_ClientRegistrationRsp
    {
	    private short m_ieId;	// IE ID
	    private short m_msgLength;	// Message Length
	    private SolveTo.CT_RegistrationStatus m_registrationStatus;
	    private SolveTo.CT_CncId m_cncId;
    	
	    public short IeId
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
    	
	    public short MsgLength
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
    	
	    public SolveTo.CT_RegistrationStatus RegistrationStatus
	    {
		    get
		    {
			    return m_registrationStatus;
		    }
		    set
		    {
			    m_registrationStatus = value;
		    }
	    }
    	
	    public SolveTo.CT_CncId CncId
	    {
		    get
		    {
			    return m_cncId;
		    }
		    set
		    {
			    m_cncId = value;
		    }
	    }
    }
}
