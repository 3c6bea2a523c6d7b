/*
 * Base for request messages. It stores the request ID as an int exposed as CCMPReqIDS, and
 * subclasses must build the message in PrepareReq and supply MethodOnServer. Equality and the hash
 * use only the ID, so two requests with the same ID count as equal, for example as dictionary
 * keys.
 */
using Prot.Enums;

namespace services
{
    public abstract class ServiceRequest : Service
    {
        /// <summary>
        /// One static header serves all requests, and every instance starts pointing at it, so
        /// Prepare on any one updates all that still share it. Assign SrvcHeader to detach a
        /// request.
        /// </summary>
        private static ServiceHeader m_UniqueHeader = new ServiceHeader();
        private ServiceHeader serviceHeader;
        private int reqID;
		
        public ServiceRequest(Prot.Enums.CCMPReqIDS _ID)
        {
            reqID = (int)_ID;
            serviceHeader = m_UniqueHeader;

       }
		
		public Prot.Enums.CCMPReqIDS ID
        {
            get { return (Prot.Enums.CCMPReqIDS)reqID; }
            set { reqID = (int)value; }
        }

        public ServiceHeader SrvcHeader
        {
            get { return serviceHeader; }
            set { serviceHeader = value; }
        }

		// Builds request message accordingly
        public abstract void PrepareReq();

		// Addd for distribution mechanism of user callbacks
		public abstract string MethodOnServer
		{
			get; 
		}

        #region Overrides
  		public override bool Equals(object obj)
        {
            ServiceRequest req = obj as ServiceRequest;
            if ( req == null )
            {
                return false;
            }
            return ID == req.ID;
        }

        public override int GetHashCode()
        {
            return (int)ID;
        }
        #endregion 
    }
}
