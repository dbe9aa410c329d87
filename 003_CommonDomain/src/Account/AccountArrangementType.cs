namespace Common.Domain.Account
{
	/// <summary>
	/// How an account keeps positions: hedged (several positions per symbol) or netted (one).
	/// </summary>
	public enum AccountArrangementType
	{
		Hedged,
		Netted
	}
}
