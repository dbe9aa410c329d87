namespace Mobile.ViewModels.Base.Tabs
{
    /// <summary>
    /// A tab that shows a badge (a count) next to its title; no badge while BadgeText is null.
    /// </summary>
    public interface ITitleAndBadgeProvider
    {
        string BadgeText { get; }
    }
}
