using Common.Domain.Copy;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.SetEquityStopLoss
{
    /// <summary>The example under the equity stop-loss field; it starts with the "Example:" label that the view bolds.</summary>
    public static class SetEquityStopLossDescriptionUtils
    {
        public static string GetDescription() =>
            MobileStrings.ExampleColon + " " + MobileStrings.StopCopyingIfEquityDropsToColon + " " + CopyFormat.Money(CopyConstants.MinEquityStopLossInUsd, 2, "USD");
    }
}
