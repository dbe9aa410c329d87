/*
 * Bundles plant id, trader login, environment and deposit currency into one immutable value. The
 * extension methods build it either from a trader account or from a strategy provider's details.
 * Both sources then feed the same conversion-rate lookup shape.
 */
using Common.Domain.CId.Account;
using Common.Domain.Copy.StrategyProviders;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Copy.Conversions
{
	public readonly struct ConversionRateDepositInfo
	{
		public string PlantId { get; }
		public long TraderLogin { get; }
		public string Environment { get; }
		public string Currency { get; }

		public ConversionRateDepositInfo(string plantId, long traderLogin, string environment, string currency)
		{
			PlantId = plantId;
			TraderLogin = traderLogin;
			Environment = environment;
			Currency = currency;
		}
	}

	public static class ConversionRateDepositInfoExtensions
	{
		/// <summary>
		/// The currency field is taken from the account's DepositCurrency.
		/// </summary>
		public static ConversionRateDepositInfo ToConversionRateDepositInfo(this ICIdTraderAccount traderAccount)
		{
			return new ConversionRateDepositInfo(
				plantId: traderAccount.PlantId,
				traderLogin: traderAccount.TraderLogin,
				environment: traderAccount.Environment,
				currency: traderAccount.DepositCurrency);
		}

		public static ConversionRateDepositInfo ToConversionRateDepositInfo(this IStrategyProvider strategyProvider)
		{
			// Details is optional on a strategy provider, so it is passed through NotNull before
			// any field is read.
			var strategyProviderDetails = strategyProvider.Details.NotNull();

			return new ConversionRateDepositInfo(
				plantId: strategyProviderDetails.PlantId,
				traderLogin: strategyProviderDetails.TraderLogin,
				environment: strategyProviderDetails.Environment,
				currency: strategyProviderDetails.DepositCurrency);
		}
	}
}
