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

	/// <summary>How an account's total margin is made from the margins of its symbols' buy and sell sides.</summary>
	public enum TotalMarginCalculationType
	{
		Max = 0,
		Sum = 1,
		Net = 2
	}

	/// <summary>
	/// The trading account that the app is signed in to: its type, margin rule, risk mode and
	/// registration date. <see cref="INotifyUpdatedEvent.UpdatedEvent"/> tells of a change.
	/// </summary>
	public interface ITradingAccountInfo : Common.Domain.Equality.INotifyUpdatedEvent
	{
		AccountType TraderAccountType { get; }
		TotalMarginCalculationType TotalMarginCalculationType { get; }
		bool IsLimitedRisk { get; }
		System.DateTime RegistrationDate { get; }
	}
}
