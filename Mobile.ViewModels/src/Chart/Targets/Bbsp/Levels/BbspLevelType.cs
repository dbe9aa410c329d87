namespace Mobile.ViewModels.Chart.Targets.Bbsp.Levels
{
    /// <summary>The kind of a level of a buy/sell-zones target.</summary>
    public enum BbspLevelType
    {
        Entry,
        Stop,
        Support,
        Resistance,
        Fair,
        Agreed,
        Boundary,
        Crucial
    }
}
