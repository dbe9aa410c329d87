using System;

namespace Mobile.ViewModels.Services.Navigation.BackStack
{
    /// <summary>
    /// One page on the navigation back stack: the view model type it shows and, once created on
    /// the main thread, the view model itself.
    /// </summary>
    public interface IBackStackItem
    {
        string Id { get; }

        Type ViewModelType { get; }

        object ViewModel { get; }

        /// <summary>Raised on the main thread when ViewModel is set.</summary>
        event Action ViewModelCreated;
    }
}
