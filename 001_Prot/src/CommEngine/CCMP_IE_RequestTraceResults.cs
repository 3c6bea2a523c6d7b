using SolveTo;

namespace CommEngine
{
    /// <summary>
    /// All fields are protected with no accessors, so only derived types can set the traced
    /// element.
    /// </summary>
    public class CCMP_IE_RequestTraceResults
    {
        // Common
        protected short m_ieId;			// The ID of the IE type
        protected short m_msgLength;	// Just the number of bytes of this IE (calculation should include ID and length)

        /// <summary>
        /// Only codes 1 to 6 are listed. The byte itself takes any value from 0 to 255 and nothing
        /// here checks it.
        /// </summary>
        protected byte m_tracedElement;		// 1 - Communications kernel (handling of the communications channel)
                                        // 2 - Application-layer support
                                        // 3 - Connection management
                                        // 4 - Probe task
                                        // 5 - Debug console communications (talking to the client host)
                                        // 6 - PHY driver (interface to the radio chip)	
    }
}
