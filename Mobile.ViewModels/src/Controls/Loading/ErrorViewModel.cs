using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Controls.Loading
{
    /// <summary>The error a screen shows in place of its data; null when there is none.</summary>
    public interface IErrorViewModel
    {
        string ErrorMessage { get; }
    }

    public sealed class ErrorViewModel : NotifyPropertyChangedBase, IErrorViewModel
    {
        private string _errorMessage;

        public string ErrorMessage
        {
            get => _errorMessage;
            set => SetProperty(ref _errorMessage, value);
        }
    }
}
