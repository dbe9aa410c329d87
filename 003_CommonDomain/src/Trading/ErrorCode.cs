/*
 * Lists trade error kinds with implicit values, from Error at 0 to WorseGslNotAllowed at 21, so
 * reordering the members changes their numbers.
 */
namespace Common.Domain.Trading
{
	// It's the same as ProtocolErrorCode
	public enum ErrorCode
	{
		Error,
		InvalidData,
		TechProblem,
		AccountDisabled,
		TradeBadStops,
		TradeBadVolume,
		TradeMarketClosed,
		TradeDisable,
		TradeNoMoney,
		TradeOffQuotes,
		ReconciliationInProgress,
		BadExpirationDate,
		TooManyPositions,
		EntityNotFound,
		ShortSellingNotAllowed,
		ProtectionIsTooCloseToMarket,
		TradeTooManyReq,
		IncompleteProfile,
		MaxExposureReached,
		UnknownError,
		CtidAuthFailure,
		WorseGslNotAllowed
	}
}
