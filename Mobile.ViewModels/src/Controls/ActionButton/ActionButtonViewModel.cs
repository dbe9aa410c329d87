using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Controls.ActionButton
{
    /// <summary>
    /// The floating action button: hidden until a page shows its action on it (type, caption and
    /// command), and hidden again when the page hides it.
    /// </summary>
    [Export(typeof(IActionButtonViewModel), typeof(ActionButtonViewModel))]
    public class ActionButtonViewModel : NotifyPropertyChangedBase, IActionButtonViewModel
    {
        private ActionButtonType? _buttonType;
        private string _caption;
        private IMobileCommand _command;

        public bool IsVisible => _buttonType != null;

        public IMobileCommand Command => _command;

        public ActionButtonType? ButtonType => _buttonType;

        public string Caption => _caption;

        public void Show(ActionButtonType buttonType, string caption, IMobileCommand command)
        {
            _caption = caption;
            _command = command;
            _buttonType = buttonType;
            RaisePropertyChanged(nameof(Caption));
            RaisePropertyChanged(nameof(Command));
            RaisePropertyChanged(nameof(ButtonType));
            RaisePropertyChanged(nameof(IsVisible));
        }

        public void Hide()
        {
            _buttonType = null;
            _command = null;
            RaisePropertyChanged(nameof(ButtonType));
            RaisePropertyChanged(nameof(Command));
            RaisePropertyChanged(nameof(IsVisible));
        }
    }
}
