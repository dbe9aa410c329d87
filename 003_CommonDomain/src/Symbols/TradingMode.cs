namespace Common.Domain.Symbols {
	/// <summary>
	/// NOTE: Values should be 0-3!
	/// DO NOT CHANGE THE VALUES!
	/// </summary>
	public enum TradingMode {
		FullAccess,
		CloseOnly,
		DisabledWithPendingOrderExecution,
		FullyDisabled
	}
}
