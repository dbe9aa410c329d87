namespace Mobile.ViewModels.TestTools.Performance
{
    /// <summary>
    /// Marks written to the log (with test tools on) at moments the performance tests time: a log
    /// line starts with the mark, followed by details.
    /// </summary>
    public static class PerformanceLogMark
    {
        public const string ViewStartedCreation = "[Perf] ViewStartedCreation";
        public const string ViewCreated = "[Perf] ViewCreated";
        public const string FragmentInflated = "[Perf] FragmentInflated";
        public const string TabbedFragmentLayoutInflated = "[Perf] TabbedFragmentLayoutInflated";
        public const string CustomViewLoaded = "[Perf] CustomViewLoaded";
        public const string BusyIndicatorCreated = "[Perf] BusyIndicatorCreated";
        public const string BusyIndicatorAttached = "[Perf] BusyIndicatorAttached";
        public const string BusyIndicatorShown = "[Perf] BusyIndicatorShown";
        public const string BusyIndicatorHidden = "[Perf] BusyIndicatorHidden";
        public const string BusyIndicatorDetached = "[Perf] BusyIndicatorDetached";
        public const string BusyIndicatorDestroyed = "[Perf] BusyIndicatorDestroyed";
        public const string ButtonEnabilityChanged = "[Perf] ButtonEnabilityChanged";
        public const string OrderShownInOrdersList = "[Perf] OrderShownInOrdersList";
    }
}
