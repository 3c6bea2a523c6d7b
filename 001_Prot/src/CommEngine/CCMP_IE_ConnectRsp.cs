/*
 * Holds a connect response element: a short ID and length, a connection status and a feature
 * bitmap, all read-write.
 */
using Prot.Enums;
using SolveTo;

namespace CommEngine
{
    public class CCMP_IE_ConnectRsp
    {
        private short m_ieId;
		private short m_msgLength;
		private byte m_connStatues;
		private CT_Uint32 m_featureBitMap;

		public readonly int SIZE;

        public short IeId
        {
            get { return m_ieId; }
            set { m_ieId = value; }
        }

		public short MsgLength
		{
			get { return m_msgLength; }
			set { m_msgLength = value; }
		}
		/// <summary>
		/// Status is stored as one byte, so only ECStatus values 0 to 255 survive the round trip
		/// unchanged.
		/// </summary>
		public ECStatus ConnStatues
		{
			get { return (ECStatus)m_connStatues; }
			set { m_connStatues = (byte)value; }
		}

		public CT_Uint32 FeatureBitMap
		{
			get { return m_featureBitMap; }
			set { m_featureBitMap = value; }
		}
    }
}
