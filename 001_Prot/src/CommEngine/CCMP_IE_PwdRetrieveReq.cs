/*
 * Holds the values of a request element: an id and a length, three typed identifiers, a MAC
 * address value and a user name byte array. Every field is read and written only through the plain
 * properties below, which do no checking or conversion.
 */
using System;

using SolveTo;

namespace CommEngine 
{
    public class CCMP_IE_PwdRetrieveReq
    {

        private Int32               m_ieId;

        private Int32              m_msgLength;

        private CT_CnuId           m_cnuId;

        private CT_CncId           m_cncId;

        private CT_CnrID           m_cnrId;

        private CT_MacAddr         m_macAddr;

        // Variables that are not sent to the server
        private byte[]              m_username;

        public readonly int SIZE;

        #region members

        /// <summary>
        /// Protected, so only this class or a subclass can change the element id.
        /// </summary>
        protected Int32 IeId
        {
            set { m_ieId = value; }
            get { return m_ieId; }
        }

        protected Int32 MsgLength
        {
            set { m_msgLength = value; }
            get { return m_msgLength; }
        }

        /// <summary>
        /// Each public property stores or returns the given reference as is, with no null check.
        /// </summary>
        public CT_CnuId CnuId
        {
            set { m_cnuId = value; }
            get { return m_cnuId; }
        }
        public CT_CncId CncId
        {
            set { m_cncId = value; }
            get { return m_cncId; }
        }
        public CT_CnrID CnrId
        {
            set { m_cnrId = value; }
            get { return m_cnrId; }
        }
        public CT_MacAddr MacAddr
        {
            set { m_macAddr = value; }
            get { return m_macAddr; }
        }

        /// <summary>
        /// Keeps the caller's array itself rather than a copy, so later changes to that array show
        /// through here.
        /// </summary>
        public byte[] Username
        {
            set { m_username = value; }
            get { return m_username; }
        }

        #endregion
    }
}
