using System;
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Common.Domain.Instrumentation;
using Common.Domain.Repositories.Collections.Dictionary;
using Common.Domain.Sorting;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.TradingSessions;
using Common.Domain.Symbols.Trend;
using Common.Domain.Equality;
using Common.Domain.Promises;
using Common.Domain.Trading;

namespace Common.Domain.Symbols {
	public interface ISymbol : IReadyStatusProvider, IReadyStatusProviderBase, IDisposable, IDomainObjectWithId, ISortable, INotifyUpdatedEvent,
		ISymbolQuotes, IHasUtcLastUpdateTime {
		SymbolPersistenceId PersistenceId { get; }
		/// <summary>
		/// Null when no weekday carries the triple swap charge.
		/// </summary>
		DayOfWeek? Swap3DaysRollover { get; }
		DayOfWeek? RolloverCommission3Days { get; }
		decimal SwapShort { get; }
		decimal SwapLong { get; }
		IVolumeConstraints VolumeConstraints { get; }
		decimal BaseCommission { get; }
		CommissionType CommissionType { get; }
		decimal MinCommission { get; }
		string MinCommissionAssetName { get; }
		MinCommissionType MinCommissionType { get; }
		decimal AdministrativeCharge { get; }
		GracePeriod GracePeriod { get; }
		/// <summary>
		/// Null when the symbol has no dynamic leverage assigned.
		/// </summary>
		long? LeverageId { get; }
		bool IsTradingEnabled { get; }
		TradingMode TradingMode { get; }
		SymbolDistanceType DistanceType { get; }
		decimal MinTakeProfitDistance { get; }
		decimal MinStopLossDistance { get; }
		decimal MinGuaranteedStopLossDistance { get; }
		decimal GuaranteedCharge { get; }
		long GuaranteedStopLossScheduleId { get; }
		ISizeConstraints StakeConstraints { get; }
		ISizeConstraints LotsConstraints { get; }
		ISizeConstraints UnitsConstraints { get; }
		SwapCalculationType SwapCalculationType { get; }
		string TradingCentralAlias { get; }
		string BbspAlias { get; }
		string AutochartistAlias { get; }
		DigitsInfo DigitsInfo { get; }
		string MeasurementUnits { get; }
		IAssetClass AssetClass { get; }
		ISymbolCategory Category { get; }
		decimal LotSize { get; }
		// NOTE: Helps to define when the Market is closed. If `IsEnabled` == false and `IsArchived` == false, the symbol is "Market Closed" for the client
		bool IsEnabled { get; }
		string Description { get; }
		IAsset BaseAsset { get; }
		IAsset QuoteAsset { get; }
		IEnumerable<ISymbolTradingInterval> TradingIntervals { get; }
		TimeZoneInfo ScheduleTimeZone { get; }
		SymbolFuturesSettingsBase FuturesSettings { get; }
		bool MarketIsAlwaysOpen { get; }
		bool IsInPopularMarkets { get; }
		bool IsShortSellingEnabled { get; }
		string Tags { get; }
		string InternalAlias { get; }
		bool SubscribeForQuotes { get; }
		bool IsGuaranteedStopLossAllowed { get; }
		string Name { get; }

		/// <summary>
		/// NOTE:
		/// If `IsArchived` == true and `IsEnabled` == true, it means that "Trading is disabled, but viewing charts and quotes is available"
		/// If `IsArchived` == true and `IsEnabled` == false, it means that "Trading is disabled and viewing charts and quotes is unavailable"
		/// If `IsArchived` == false and `IsEnabled` == false, it means that "Market is closed (for some holiday or short trading session)"
		/// </summary>
		bool IsArchived { get; }

		decimal PnlConversionFeeRate { get; }

		ISymbolHoliday[] Holidays { get; }

		event Action AskDirectionChanged;
		event Action BidDirectionChanged;
		event Action MinGuaranteedStopLossDistanceChanged;
		event Action GuaranteedStopLossScheduleIdChanged;
		event Action IsGuaranteedStopLossAllowedChanged;
		event Action Updated;

		/// <summary>
		/// Takes the new values from another symbol instance in place, so holders of this reference
		/// see the change without replacing it.
		/// </summary>
		void Update(ISymbol newSymbol);
		/// <summary>
		/// Marks quotes as no longer flowing for this symbol; its quote state should not be taken
		/// as live afterwards.
		/// </summary>
		void SetQuotesUnsubscribed();
	}
}
