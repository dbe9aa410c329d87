namespace Mobile.ViewModels.FluidOnBoardingRibbon.Items
{
    /// <summary>The theme colours an on-boarding item can take (else its custom colour).</summary>
    public enum FluidOnBoardingColor
    {
        Green,
        Red
    }
}
