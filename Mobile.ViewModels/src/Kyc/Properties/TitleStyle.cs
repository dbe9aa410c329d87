namespace Mobile.ViewModels.Kyc.Properties
{
    /// <summary>How a profile property's title is drawn.</summary>
    public enum TitleStyle
    {
        DefaultStyle,
        LabelStyle
    }
}
