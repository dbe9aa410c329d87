
/*
 * Seven trading purpose answers numbered implicitly, from IntradayTrading as 0 to
 * CapitalPreservation as 6, so reordering the members changes their numbers.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum TradingPurpose
    {
        IntradayTrading,
        ShortTermInvestments,
        Speculation,
        HedgingOfExposure,
        InvestmentPortfolioDiversification,
        BuyAndHoldInvestment,
        CapitalPreservation
    }
}
