using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.ViewModels.Controls.Progress
{
    /// <summary>
    /// The start's busy screen: shade and loader cover the main screen until the first page is on
    /// the back stack, and again whenever the back stack is empty.
    /// </summary>
    [Export(typeof(IFullScreenProgressViewModel))]
    public class FullScreenProgressViewModel : NotifyPropertyChangedBase, IFullScreenProgressViewModel
    {
        private readonly IUIThreadBackStack _backStack;

        public FullScreenProgressViewModel(IUIThreadBackStack backStack)
        {
            _backStack = backStack;
            _backStack.Changed += () =>
            {
                RaisePropertyChanged(nameof(IsShadeVisible));
                RaisePropertyChanged(nameof(IsLoaderVisible));
            };
        }

        public bool IsShadeVisible => _backStack.BackStack.Count == 0;

        public bool IsLoaderVisible => _backStack.BackStack.Count == 0;
    }
}
