namespace CommEngine
{
	/// <summary>
	/// A constant requirment from every cctp-ie request, to allow preparation for the IE's header and data fields
	/// after the ie was built.
	/// </summary>
	public abstract class CCMP_IE_Req
	{
		/// <summary>
		/// A mandatory implementaion for every cctp-ie request message
		/// </summary>
		public abstract void PrepareIE();
	}
}
