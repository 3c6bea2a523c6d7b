/*
 * Holds a trip cache response element: id, length, a GUID byte array and a status byte. Each is
 * exposed through a plain get/set property with no checks.
 */
using System;
using Prot.Enums;
using PProt = Prot;
using SolveTo;

namespace CommEngine
{
    public class CCMP_IE_TripCacheRsp
    {
        private int m_ieId;
        private int m_msgLength;
        private byte[] m_GUID;
        private byte m_status;
        public readonly int SIZE;

        public int IeId
        {
            get { return m_ieId; }
            set { m_ieId = value; }
        }

        public int MsgLength
        {
            get { return m_msgLength; }
            set { m_msgLength = value; }
        }

        public byte[] GUID
        {
            get { return m_GUID; }
            // The setter keeps the caller's array, so later changes to that array show through
            // GUID.
            set { m_GUID = value; }
        }

        public Byte Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

    }
}
