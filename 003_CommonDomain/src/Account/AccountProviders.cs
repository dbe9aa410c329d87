using System;
using Common.Domain.Application.Ready;

namespace Common.Domain.Account
{
	/// <summary>
	/// The figures of the signed-in account that change with prices; Updated tells of new ones.
	/// </summary>
	public interface IAccountCalculatedInfoProvider
	{
		/// <summary>In the deposit asset.</summary>
		decimal Equity { get; }

		/// <summary>Equity over used margin, in percent; null while no margin is used.</summary>
		decimal? MarginLevel { get; }

		event Action Updated;
	}

	/// <summary>
	/// The info of the trading account the app is signed in to; read it once ready.
	/// </summary>
	public interface ITradingAccountInfoRepository : IReadyStatusProviderExtended
	{
		ITradingAccountInfo TradingAccountInfo { get; }
	}
}
