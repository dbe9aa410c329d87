/*
 * Holds one quick-deposit button's title and command, both fixed at construction, and reports
 * itself under a constant analytics screen id.
 */
using Core.Binding.Core;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Elronex
{
    /// <summary>A single quick-deposit button: its title and what it runs.</summary>
    public sealed class ElronexQuickDepositViewModel : NotifyPropertyChangedBase, INavigatableViewModel
    {
        public ElronexQuickDepositViewModel(string title, IMobileCommand command)
        {
            Title = title;
            Command = command;
        }

        public string AnalyticScreenId => "ElronexQuickDeposit";
        public string Title { get; }
        public IMobileCommand Command { get; }
    }
}
