using System.ComponentModel;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.ViewModels.Main
{
    /// <summary>
    /// The main menu is offered on the first page of the back stack; deeper pages get the back arrow.
    /// </summary>
    public class DrawerViewModel : IDrawerViewModel
    {
        private readonly IUIThreadBackStack _backStack;

        public DrawerViewModel(IUIThreadBackStack backStack)
        {
            _backStack = backStack;
            _backStack.Changed += () => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ShowMainMenu)));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool ShowMainMenu => _backStack.BackStack.Count <= 1;
    }
}
