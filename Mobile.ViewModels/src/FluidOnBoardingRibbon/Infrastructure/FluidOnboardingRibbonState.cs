namespace Mobile.ViewModels.FluidOnBoardingRibbon.Infrastructure
{
    /// <summary>The step of the on-boarding the ribbon shows: from the first entry to signing in and the finish.</summary>
    public enum FluidOnboardingRibbonState
    {
        Entry,
        AccountType,
        AccountStatus,
        CreateNewAccount,
        Login,
        ForgotPassword,
        Finish
    }
}
