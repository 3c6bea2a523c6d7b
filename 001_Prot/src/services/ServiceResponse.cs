/*
 * Base for response messages; it stores the response ID as an int exposed as CCMPResIDS. Unlike
 * requests, its header starts null and is set only by assignment.
 */
using Prot.Enums;

namespace services

{
    public abstract class ServiceResponse : Service
    {
        private ServiceHeader serviceHeader;
        private int rspID;	
			
		public  ServiceResponse(CCMPResIDS _ID)
        {
            rspID = (int)_ID;
        }

		public CCMPResIDS ID
        {
            get { return (CCMPResIDS)rspID; }
            set { rspID = (int)value; }
        }

        public ServiceHeader SrvcHeader
        {
            get { return serviceHeader; }
            set { serviceHeader = value; }
        }
    }
}
