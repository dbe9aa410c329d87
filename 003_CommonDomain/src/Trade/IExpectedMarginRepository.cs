/*
 * Requests the expected margin for a symbol and size as a promise, and raises an event when
 * expected margins change.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Common.Domain.Sizes;
using Common.Domain.Symbols;

namespace Common.Domain.Trade
{
	public interface IExpectedMarginRepository : IReadyStatusProvider
	{
		IPromise<GetExpectedMarginResult> GetExpectedMarginAsync(ISymbol symbol, Size size);

		event Action ExpectedMarginsChanged;
	}
}
