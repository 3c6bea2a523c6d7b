using SolveTo;
using Util;
using Prot.Enums;

namespace WiFi
{
    // Basic information elements of an Ap as it appears in the Aps list.
    // It is kept here and not the CommEngine because this is  the auhority for that info!
    public class ApEssenceData
    {
        // only the obligatory mapping for internal purposes
        public long CnrID
        {
            set { m_CnrID = value; }
            get { return m_CnrID; }
        }
        /// <summary>
        /// The ID starts at the configured unknown access point ID rather than zero until a real ID
        /// is assigned.
        /// </summary>
        private long m_CnrID = BaseParams.InitCfg.UnknownAccessPointID;
    }
}
