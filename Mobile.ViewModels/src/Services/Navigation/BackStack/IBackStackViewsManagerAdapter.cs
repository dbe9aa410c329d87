using System.Collections.Generic;

namespace Mobile.ViewModels.Services.Navigation.BackStack
{
    /// <summary>
    /// The platform's view stack as the back stack sees it (UI thread): which view will be on top,
    /// the views in it, and the operations that change it.
    /// </summary>
    public interface IBackStackViewsManagerAdapter
    {
        IBackStackView ProspectiveTop { get; }

        IEnumerable<IBackStackView> BackStackViews { get; }

        IEnumerable<object> AllViews { get; }

        void RemoveAsync(IBackStackView backStackView);

        void ShowAsync(IBackStackView view);

        void AddAsync(IBackStackView view);
    }
}
