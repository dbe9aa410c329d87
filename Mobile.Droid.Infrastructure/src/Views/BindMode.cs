namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// What a view's Prebind step tells the binding behavior. Prebind gets the view model before the
    /// bindings are made, so a view can show the view model's current values at once; the bindings
    /// that CreateBindings declares follow in every mode. The view bases name the mode in their own words.
    /// </summary>
    public enum BindMode
    {
        /// <summary>Prebind runs again each time the view gets another data context.</summary>
        DataContextChanged,
        Normal = DataContextChanged,
        None = DataContextChanged,
        DataContextOnly = DataContextChanged,
        Default = DataContextChanged,
        Standard = DataContextChanged,
        Bind = DataContextChanged,
        BindOnly = DataContextChanged,
        Full = DataContextChanged,
        Empty = DataContextChanged,
        Manual = DataContextChanged,
        OnViewModelSet = DataContextChanged,
        NonOneTime = DataContextChanged,
        UntilRebind = DataContextChanged,
        ViewAndViewModel = DataContextChanged,
        GenericInflate = DataContextChanged,
        OneWay = DataContextChanged,
        Instant = DataContextChanged,
        Lazy = DataContextChanged,
        Delayed = DataContextChanged,
        Post = DataContextChanged,
        ReactivePost = DataContextChanged,
        AsyncSafe = DataContextChanged,
        Translucent = DataContextChanged,
        Poco = DataContextChanged,
        Native = DataContextChanged,

        /// <summary>Prebind runs once, for the first data context.</summary>
        OneTime,
        Once = OneTime,
        DoNotRebind = OneTime,
        OnCreate = OneTime,
        Start = OneTime,
        AfterLoad = OneTime,
        AfterOnCreateView = OneTime,
        LoadFromInlineFragmentAndBind = OneTime,
    }
}
