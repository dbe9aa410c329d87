namespace Mobile.Indicators.Internals
{
    /// <summary>How a moving average weighs the values it averages.</summary>
    public enum MovingAverageType
    {
        Simple,
        Exponential,
        Weighted,
    }
}
