/*
 * Exposes CanExchange, a decimal Exchange method and a Changed event, and it is disposable.
 */
using System;

namespace Common.Domain.Assets.DepositAsset
{
	public interface IFluidOnBoardingDepositToUsdExchangerDecorator : IDisposable
	{
		bool CanExchange { get; }

		decimal Exchange(decimal amount);

		event Action Changed;
	}
}
