namespace CommEngine
{
    /// <summary>
    /// Logging information IE that says where syslog output goes. The four reserved ints hold
    /// layout positions and carry no meaning here.
    /// </summary>
    public class CCMP_IE_LoggingInformationRsp
    {
        protected  short m_ieId;								//IE Identifier
	    protected  short m_msgLength;							//Message length in bytes including the header
	    protected SolveTo.CT_IPAddr m_syslogServerAddr;	// Syslog server IP address
	    protected  short m_syslogServerPort;					// Syslog server port value
	    protected  int m_reserved1;						//Reserved
	    protected  int m_reserved2;						//Reserved
	    protected  int m_reserved3;						//Reserved
	    protected  int m_reserved4;						//Reserved
        public readonly int SIZE;
    
        public CCMP_IE_LoggingInformationRsp()
        {
        }
    }
}
