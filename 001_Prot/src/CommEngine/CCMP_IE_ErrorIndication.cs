using Util;

namespace CommEngine
{
    /// <summary>
    /// Error indication IE. The indication itself is a single byte value.
    /// </summary>
    public class CCMP_IE_ErrorIndication
    {
        protected int m_ieId;        /**< IE ID */
		protected int m_msgLength;   /**< message Length */
		protected byte m_errorIndication; /**< error Indication */
		public static readonly int SIZE;
	
		public CCMP_IE_ErrorIndication()
        {
        }
    }
}
