/*
 * Loads exchange rates between deposit currencies from the hub, and converts a strategy's minimum
 * investment into an investing account's currency with them. Equal currencies give 1 without a
 * request, and a failed request gives null, which callers pass on as "unknown". The rate to USD
 * reuses the same call with a target that copies the source's plant, login and environment.
 * MinInvestmentService finds the follower's parent account, asks for the rate from the strategy to
 * that account, and rounds the product to the account's currency digits.
 */
using System.Threading.Tasks;
using Common.Domain.CId.Account;
using Common.Domain.Connection.ConnectionTasks;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.StrategyProviders;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Conversions
{
    /// <summary>The rate from one account's deposit currency to another's (or to USD), asked from the hub (ProtoJMGetConversionRateReq).</summary>
    [Export(InstanceKind.Singleton, typeof(IConversionRateService))]
    public class ConversionRateService : IConversionRateService
    {
        public const string Usd = "USD";

        private readonly ICIdCommunicator _communicator;

        public ConversionRateService(ICIdCommunicator communicator)
        {
            _communicator = communicator;
        }

        public async Task<decimal?> LoadConversionRateAsync(ConversionRateDepositInfo from, ConversionRateDepositInfo to, IPublicCancellationToken cancellationToken)
        {
            // An ordinal, case-sensitive comparison: "usd" and "USD" still lead to a request.
            if (from.Currency == to.Currency)
                return 1m;
            // The trader login and plant come only from the source side; the target contributes
            // only its currency.
            var request = new ProtoJMGetConversionRateReq { FromAsset = from.Currency, ToAsset = to.Currency, TraderLogin = from.TraderLogin, PlantId = from.PlantId };
            // Environment is set only when present, so an absent value is not sent as an empty
            // one.
            if (from.Environment != null)
                request.Environment = from.Environment;
            var result = await _communicator.SendRequestAsTask<ProtoJMGetConversionRateRes>(request, cancellationToken);
            if (!result.Succeed)
                return null;
            // The plain Rate field is used when the response carries it; otherwise ConversionRate
            // is converted with FromRoi.
            return result.Response.ShouldSerializeRate() ? (decimal) result.Response.Rate : CopyMessageConverter.FromRoi(result.Response.ConversionRate);
        }

        public Task<decimal?> LoadConversionRateToUsdAsync(ConversionRateDepositInfo from, IPublicCancellationToken cancellationToken) =>
            LoadConversionRateAsync(from, new ConversionRateDepositInfo(from.PlantId, from.TraderLogin, from.Environment, Usd), cancellationToken);
    }

    /// <summary>A strategy's minimum investment in the investing account's currency: its minimum in its own currency, converted.</summary>
    [Export(InstanceKind.Singleton, typeof(IMinInvestmentService))]
    public class MinInvestmentService : IMinInvestmentService
    {
        private readonly IConversionRateService _conversionRateService;
        private readonly IParentAccountsRepository _parentAccountsRepository;

        public MinInvestmentService(IConversionRateService conversionRateService, IParentAccountsRepository parentAccountsRepository)
        {
            _conversionRateService = conversionRateService;
            _parentAccountsRepository = parentAccountsRepository;
        }

        public Task<decimal?> CalculateMinInvestment(IFollower follower, IPublicCancellationToken cancellationToken)
        {
            var parent = _parentAccountsRepository.FindParentAccount(follower);
            // With no parent account or no strategy details, null is returned at once and no
            // request is made.
            return parent == null || follower.StrategyProvider?.Details == null
                ? Task.FromResult<decimal?>(null)
                : CalculateMinInvestment(parent, follower.StrategyProvider, cancellationToken);
        }

        public async Task<decimal?> CalculateMinInvestment(ICIdTraderAccount traderAccount, IStrategyProvider provider, IPublicCancellationToken cancellationToken)
        {
            // A strategy with no minimum gives null, not zero.
            if (provider.Details.MinInvestment is not decimal minInvestment)
                return null;
            var rate = await _conversionRateService.LoadConversionRateAsync(provider.ToConversionRateDepositInfo(), traderAccount.ToConversionRateDepositInfo(), cancellationToken);
            // Example: minimum 1000, rate 1.083455 and 2 digits give 1083.455, rounded away from
            // zero to 1083.46; a null rate gives null.
            return rate is decimal r ? decimal.Round(minInvestment * r, traderAccount.DepositCurrencyDigits, System.MidpointRounding.AwayFromZero) : null;
        }
    }
}
