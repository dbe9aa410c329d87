namespace Mobile.ViewModels.Controls.Input
{
    /// <summary>
    /// Settings of a numeric input that its validator reads on every check, so they may change.
    /// </summary>
    public interface INumericValidatorParametersProvider
    {
        int MaxDigitsAfterDot { get; }
    }
}
