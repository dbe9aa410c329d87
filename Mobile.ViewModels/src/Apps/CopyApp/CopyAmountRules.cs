using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.CopyApp
{
    /// <summary>
    /// The amount fields' rule (invest, add, remove, restart): at least the minimum and at most
    /// what is available. Returns the error text, or null when the amount is allowed or not entered.
    /// </summary>
    public static class CopyAmountRules
    {
        public static string Validate(decimal? amount, decimal? min, decimal? available, int digits, string currency)
        {
            if (amount is not decimal value)
                return null;
            if (min is decimal minimum && value < minimum)
                return MobileStrings.MinInvestment + ": " + CopyFormat.Money(minimum, digits, currency);
            if (available is decimal maximum && value > maximum)
                return string.Format(MobileStrings.Copy_AddFunds_AvailableFundsTemplate, CopyFormat.Money(maximum, digits, currency));
            return null;
        }
    }
}
