using Mobile.ViewModels.Base;
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.ViewModels.Dialogs.BrokerIsSuspendedDialog
{
    /// <summary>
    /// Tells that the broker's trading is suspended; it has no buttons and stays until the state ends.
    /// </summary>
    public sealed class BrokerIsSuspendedDialogViewModel : NotifyPropertyChangedBase, IDialogViewModel
    {
        public BrokerIsSuspendedDialogViewModel(string title, string content)
        {
            Title = title;
            Content = content;
        }

        public string AnalyticScreenId => "BrokerIsSuspendedDialog";
        public string Title { get; }
        public string Content { get; }
    }
}
