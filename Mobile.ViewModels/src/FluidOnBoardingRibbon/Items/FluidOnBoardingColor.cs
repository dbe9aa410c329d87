namespace Mobile.ViewModels.FluidOnBoardingRibbon.Items
{
    /// <summary>The colour of an on-boarding ribbon item.</summary>
    public enum FluidOnBoardingColor
    {
        Green,
        Red
    }
}
