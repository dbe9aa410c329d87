using System;
using System.ComponentModel;
using System.Linq;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Services.Navigation.BackStack
{
    /// <summary>
    /// The page on top of the UI thread's back stack; Changed is raised when another page comes on top and when
    /// the top page selects another tab.
    /// </summary>
    public sealed class TopPageObserver
    {
        private readonly IUIThreadBackStack _backStack;
        private INotifyPropertyChanged _observedPage;

        public TopPageObserver(IUIThreadBackStack backStack)
        {
            _backStack = backStack;
            _backStack.Changed += OnBackStackChanged;
            Observe();
        }

        public event Action Changed;

        public object TopPage => _backStack.BackStack.LastOrDefault()?.ViewModel;

        private void OnBackStackChanged()
        {
            Observe();
            Changed?.Invoke();
        }

        private void Observe()
        {
            if (_observedPage != null)
                _observedPage.PropertyChanged -= OnTopPagePropertyChanged;
            _observedPage = TopPage as INotifyPropertyChanged;
            if (_observedPage != null)
                _observedPage.PropertyChanged += OnTopPagePropertyChanged;
        }

        private void OnTopPagePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ITabbedPageViewModel.SelectedTabViewModel))
                Changed?.Invoke();
        }
    }
}
