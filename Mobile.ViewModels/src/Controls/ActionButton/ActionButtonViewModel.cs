/*
 * Mirrors the floating action button of the top page. A top-page observer calls OnTopPageChanged
 * whenever the back stack's top page changes, starting once from the constructor. A page that
 * offers a button shows its type, caption and command; any other page hides the button. Show and
 * Hide can also be called directly, and the next top-page change overwrites their effect.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.ActionBar;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.ViewModels.Controls.ActionButton
{
    /// <summary>
    /// The floating action button: the action that the top page's selected tab shows on it (type, caption and
    /// command, <see cref="IMainScreenButtonsProvider"/>), hidden while it shows none.
    /// </summary>
    [Export(typeof(IActionButtonViewModel), typeof(ActionButtonViewModel))]
    public class ActionButtonViewModel : NotifyPropertyChangedBase, IActionButtonViewModel
    {
        private ActionButtonType? _buttonType;
        private string _caption;
        private IMobileCommand _command;
        private readonly TopPageObserver _topPage;

        public ActionButtonViewModel(IUIThreadBackStack backStack)
        {
            _topPage = new TopPageObserver(backStack);
            _topPage.Changed += OnTopPageChanged;
            // Sets the initial state from the current top page.
            OnTopPageChanged();
        }

        /// <summary>
        /// Visibility depends only on ButtonType, so the caption does not affect it.
        /// </summary>
        public bool IsVisible => _buttonType != null;

        public IMobileCommand Command => _command;

        public ActionButtonType? ButtonType => _buttonType;

        public string Caption => _caption;

        public void Show(ActionButtonType buttonType, string caption, IMobileCommand command)
        {
            _caption = caption;
            _command = command;
            // Fields are set before any change is raised, so every handler sees the complete new
            // state.
            _buttonType = buttonType;
            RaisePropertyChanged(nameof(Caption));
            RaisePropertyChanged(nameof(Command));
            RaisePropertyChanged(nameof(ButtonType));
            RaisePropertyChanged(nameof(IsVisible));
        }

        private void OnTopPageChanged()
        {
            // Hides the button when the top page offers no buttons or has no action button.
            var button = (_topPage.TopPage as IMainScreenButtonsProvider)?.ActionButton;
            if (button == null)
                Hide();
            else
                Show(button.ButtonType, button.Caption, button.Command);
        }

        public void Hide()
        {
            // The caption keeps its old text and no Caption change is raised.
            _buttonType = null;
            _command = null;
            RaisePropertyChanged(nameof(ButtonType));
            RaisePropertyChanged(nameof(Command));
            RaisePropertyChanged(nameof(IsVisible));
        }
    }
}
