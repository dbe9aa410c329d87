namespace Common.Domain.Account
{
	/// <summary>How an account holds positions (the protocol's trader account type).</summary>
	public enum AccountType
	{
		Hedged = 0,
		Netted = 1,
		SpreadBetting = 2
	}

	/// <summary>What an account's owner may do (the protocol's access rights).</summary>
	public enum AccountAccessRights
	{
		FullAccess = 0,
		CloseOnly = 1,
		NoTrading = 2,
		NoLogin = 3
	}

	/// <summary>The account's state on the server (the protocol's trader account status).</summary>
	public enum AccountStatus
	{
		Deleted = 1,
		Active = 2,
		Inactive = 3
	}

	/// <summary>Demo or live money.</summary>
	public enum EnvironmentType
	{
		Demo,
		Live
	}
}
