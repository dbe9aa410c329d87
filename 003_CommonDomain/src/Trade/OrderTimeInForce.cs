namespace Common.Domain.Trade
{
	// Specifies how long the pending order remains in the system
	// OT_DAY, OT_GTD and OT_GTC available
	public enum OrderTimeInForce
	{
		/// <summary>
		/// GTD needs an expiration date. IOC, FOK and MOO are listed but marked as not available.
		/// </summary>
		GTD, // Good Till Date
		GTC, // Good Till Cancelled
		IOC, // Immediate Or Cancel; not available
		FOK, // Fill Or Kill; not available
		MOO  // Market On Open; not available
	}
}
