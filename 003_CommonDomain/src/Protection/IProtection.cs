using System;
using Common.Domain.Promises;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Traders;

namespace Common.Domain.Protection
{
	/// <summary>
	/// A stop loss or take profit shown and edited for a position or order; dispose it when
	/// finished.
	/// </summary>
	public interface IProtection : IDisposable
	{
		string Title { get; }

		ISymbol Symbol { get; }

		TradeSide TradeSide { get; }

		ProtectionType ProtectionType { get; }

		/// <summary>
		/// Returns 0 if position lot size is 0, never returns null.
		/// </summary>
		Size Size { get; }

		decimal EntryPrice { get; }

		// protection price may be empty, i.e. absent.
		decimal? ProtectionPrice { get; }

		/// <summary>
		/// Cannot remove SL for a partially fullfiled order if there are left lots.
		/// </summary>
		bool IsRemovable { get; }

		void RemoveProtection();

		/// <summary>
		/// Takes double while the prices are decimal, so values convert on the way in.
		/// </summary>
		IPromise<PromiseResult> ModifyProtection(double? newProtectionPrice);

		/// <summary>
		/// Receives a price that may be null for an absent protection.
		/// </summary>
		void Scroll(double? price);

		event Action Updated;
	}
}
