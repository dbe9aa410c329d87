namespace Mobile.ViewModels.Services.Navigation.BackStack
{
    /// <summary>
    /// A view (fragment) that shows one back stack item.
    /// </summary>
    public interface IBackStackView
    {
        IBackStackItem BackStackItem { get; set; }

        /// <summary>Called each time the view is added or shown on top.</summary>
        void Initialize();
    }
}
