using System.Globalization;

namespace Mobile.ViewModels.Apps.CopyApp
{
    /// <summary>
    /// Money and percent texts shared by the copy screens.
    /// </summary>
    public static class CopyFormat
    {
        public static string Money(decimal? amount, int digits, string currency = null)
        {
            if (amount == null)
                return null;
            var text = amount.Value.ToString("N" + digits, CultureInfo.CurrentCulture);
            return currency == null ? text : text + " " + currency;
        }

        /// <summary>Fee percents come from the domain as percents (2.5 means 2.5%).</summary>
        public static string Percent(decimal percent) => (percent / 100m).ToString("0.00%", CultureInfo.CurrentCulture);
    }
}
