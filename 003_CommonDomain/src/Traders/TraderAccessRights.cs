namespace Common.Domain.Traders
{
	/// <summary>
	/// Access rights of the trader.
	/// It's related to account and deposit and may be the different.
	/// Prior this info was in the account.
	/// </summary>
	public enum TraderAccessRights
	{
		/// <summary>
		/// Ordered from most to least access.
		/// </summary>
		FullAccess,		// Trader can trade and login 
		CloseOnly,		// Trader can only close positions
		TradingDisabled,	// Trade can not trade, but can login
		LoginDisabled,	// Trader can not trade and login
	}
}
