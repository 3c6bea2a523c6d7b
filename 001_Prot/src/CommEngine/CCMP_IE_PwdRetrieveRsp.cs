namespace CommEngine
{
    /// <summary>
    /// Password retrieval response IE: the user ID and the index of the challenge question for that
    /// user.
    /// </summary>
    public class CCMP_IE_PwdRetrieveRsp
    {
		private int m_ieId;        /**< IE ID */
		private int m_msgLength;   /**< message Length */
		private SolveTo.CT_CnuId m_cnuId; /**<User ID */
		private byte m_challengeQuestionIdx; /**< challenge Question tIdx */
        public readonly int SIZE;
		
		/// <summary>
		/// The IE ID and length are protected, so only subclasses can read or set the header.
		/// </summary>
		protected int IeId
		{
			get
			{
				return m_ieId;
			}
			set
			{
				m_ieId = value;
			}
		}

		protected int MsgLength
		{
			get
			{
				return m_msgLength;
			}
			set
			{
				m_msgLength = value;
			}
		}

		public SolveTo.CT_CnuId CnuId
		{
			get
			{
				return m_cnuId;
			}
			set
			{
				m_cnuId = value;
			}
		}
		
		public byte ChallengeQuestionIdx
		{
			get
			{
				return m_challengeQuestionIdx;
			}
			set
			{
				m_challengeQuestionIdx = value;
			}
		}

		public CCMP_IE_PwdRetrieveRsp() {
	}
}
}
