using Core.Container.Attributes;
using Mobile.ViewModels.Apps.Menu;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.SymbolSelector;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.ViewModels.Controls.ActionBar
{
    /// <summary>
    /// The action bar is shown over the pages; with no page on the back stack (the start's busy
    /// screen) there is nothing to show.
    /// </summary>
    [Export(typeof(IActionBarViewModel))]
    public class ActionBarViewModel : NotifyPropertyChangedBase, IActionBarViewModel
    {
        private readonly IUIThreadBackStack _backStack;

        public ActionBarViewModel(IUIThreadBackStack backStack)
        {
            _backStack = backStack;
            _backStack.Changed += () => RaisePropertyChanged(nameof(State));
        }

        public ActionBarState State => _backStack.BackStack.Count == 0 ? ActionBarState.None : ActionBarState.Visible;

        // The pages that put accounts, a symbol selector or toolbar buttons in the bar are not in the build yet:
        // the bar shows its plain title.
        public TitleViewType TitleViewType => TitleViewType.PlainText;

        public string PlainTitle => null;

        public ILinkedAccountsSelectorViewModel TraderAccountsSelectorViewModel => null;

        public SymbolSelectorViewModel SymbolSelectorViewModel => null;

        public ITopRightButtonsViewModel TopRightButtonsViewModel => null;
    }
}
