namespace Mobile.ViewModels.Services.Navigation
{
    /// <summary>
    /// Moves between screens: the back stack holds view models and MainActivity shows the fragment
    /// that ViewModelToFragmentTypeMap names for the top one.
    /// </summary>
    public interface INavigationService
    {
        /// <summary>Puts the view model's screen on top of the back stack.</summary>
        void Navigate(object viewModel);

        /// <summary>Removes the top screen, if there is one below it.</summary>
        void GoBack();
    }
}
