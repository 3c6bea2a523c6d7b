using Util;

namespace CommEngine
{
    public class CCMP_IE_ExtendLivecheckerIntervalReq
    {
        protected short m_ieId;
        protected short m_msgLength;
        /// <summary>
        /// The requested extension is in minutes, held in a signed 16-bit field.
        /// </summary>
        protected short m_extensionIntervalInMinutes;
        public readonly int SIZE;
    
        public CCMP_IE_ExtendLivecheckerIntervalReq()
        {
        }
    }
}
