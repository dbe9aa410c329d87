namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Levels
{
    /// <summary>The colour of a Trading Central level line: positive, negative, or the target's object.</summary>
    public enum TradingCentralLevelColor
    {
        Positive,
        Negative,
        Object
    }

    /// <summary>Whether a Trading Central level is a resistance or a support.</summary>
    public enum TradingCentralLevelType
    {
        Resistance,
        Support
    }
}
