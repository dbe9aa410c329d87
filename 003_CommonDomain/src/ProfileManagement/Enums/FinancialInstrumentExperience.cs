
/*
 * Six instrument experience answers numbered 0 to 5, with All and None as separate choices.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum FinancialInstrumentExperience
    {
        Stocks,
        Currencies,
        Indices,
        Commodities,
        All,
        None
    }

}
