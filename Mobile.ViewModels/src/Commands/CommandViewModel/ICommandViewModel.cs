using Core.Binding.Core;

namespace Mobile.ViewModels.Commands.CommandViewModel
{
    /// <summary>An action offered by title, e.g. a row of an actions dialog.</summary>
    public interface ICommandViewModel
    {
        string Title { get; }

        IMobileCommand Command { get; }
    }
}
