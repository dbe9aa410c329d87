/*
 * Holds the current deposit-to-USD exchanger, and Changed passes the new one; the provider is also
 * disposable and readiness-aware.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Symbols.Exchangers.Defer;

namespace Common.Domain.Assets.DepositAsset
{
	public interface IDepositToUsdExchangerProvider : IReadyStatusProvider, IDisposable
	{
		IDeferExchanger Value { get; }

		event Action<IDeferExchanger> Changed;
	}
}
