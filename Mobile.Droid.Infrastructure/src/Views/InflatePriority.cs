namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// When a view inflates its layout. The view bases name the same moments in their own words;
    /// those names are aliases of the moment they mean.
    /// </summary>
    public enum InflatePriority
    {
        /// <summary>Synchronously on the calling thread when scheduled (skipped once cancelled).</summary>
        Exclusive,
        Blocking = Exclusive,

        /// <summary>Queued on the UI dispatcher at its highest priority.</summary>
        High,
        Higher = High,
        Highest = High,
        AboveNormal = High,
        First = High,
        Second = High,
        UserInteraction = High,
        ActionSheet = High,
        PositionsTabInflatePriority = High,

        /// <summary>Queued on the UI dispatcher at medium priority.</summary>
        Medium,
        Normal = Medium,
        DispatchQueue = Medium,
        Default = Medium,
        None = Medium,
        Level = Medium,
        BindableView = Medium,
        Fragment = Medium,
        Secondary = Medium,
        Third = Medium,
        Level_3 = Medium,

        /// <summary>Queued on the UI dispatcher at low priority.</summary>
        Low,
        Late = Low,
        Lazy = Low,
        Idle = Low,
        Lower = Low,
        Slow = Low,
        Weak = Low,
        SemiLazy = Low,
        SixthPriority = Low,

        /// <summary>In the view's constructor, never scheduled.</summary>
        Immediately,
        Sync = Immediately,
        Constructor = Immediately,
        Instant = Immediately,

        /// <summary>Only when the view is asked to inflate (InflateOnDemand), never on attach.</summary>
        OnDemand,
        UIInvisible = OnDemand,
        Manual = OnDemand,
    }
}
