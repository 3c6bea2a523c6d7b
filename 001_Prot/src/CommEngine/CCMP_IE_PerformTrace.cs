namespace CommEngine
{
    /// <summary>
    /// Trace request IE. It asks for one trace level on one traced element.
    /// </summary>
    public class CCMP_IE_PerformTrace
    {
		protected short m_ieId;						//IE Identifier
		protected short m_msgLength;					//Message length in bytes including the header
		
		protected byte m_traceLevel;					//Requested trace level
		protected  byte m_tracedElement;					//Requested traced element
	
        public CCMP_IE_PerformTrace()
        {
        }
    }
}
