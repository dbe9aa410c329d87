/*
 * View models for the grouped investments tree: broker headings and parent-account rows that can
 * expand to show their followers. ParentAccountViewModel wraps a
 * ParentAccountSelectorItemViewModel and passes every member through to it.
 * ExpandableParentAccountViewModel pairs such a row with an expanded flag and a command that flips
 * it. It calls back to its owner only when the flag really changes, so the owner can rebuild the
 * visible tree.
 */
using Common.Domain.CId.Account;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.Grouping
{
    /// <summary>A broker heading in the investments tree.</summary>
    public interface IBrokerViewModel
    {
        string Name { get; }
        string PlantStatusTitle { get; }
        IMobileCommand InfoTooltipCommand { get; }
    }

    public sealed class BrokerViewModel : IBrokerViewModel
    {
        public BrokerViewModel(string name, string plantStatusTitle)
        {
            Name = name;
            PlantStatusTitle = plantStatusTitle;
        }

        public string Name { get; }
        public string PlantStatusTitle { get; }
        public IMobileCommand InfoTooltipCommand { get; } = new MobileCommand(() => { });
    }

    /// <summary>The parent account of an expandable group (its followers are the children).</summary>
    public interface IExpandableParentAccountViewModel
    {
        IParentAccountViewModel AccountViewModel { get; }
        bool IsExpanded { get; }
        IMobileCommand ToggleIsExpandedCommand { get; }
    }

    public interface IParentAccountViewModel : IParentAccountSelectorItemViewModel
    {
        IMobileCommand ConfirmationRequiredForInteractWithStrategiesCommand { get; }
    }

    public sealed class ParentAccountViewModel : IParentAccountViewModel
    {
        /// <summary>
        /// The wrapped item owns all of the account's display state, so this type adds none of its
        /// own.
        /// </summary>
        private readonly ParentAccountSelectorItemViewModel _item;

        public ParentAccountViewModel(ICIdTraderAccount account)
        {
            _item = new ParentAccountSelectorItemViewModel(account);
        }

        public string Title => _item.Title;
        public ICIdTraderAccount Account => _item.Account;
        public string Details => _item.Details;
        public bool IsLive => _item.IsLive;
        public bool IsConfirmationRequired => _item.IsConfirmationRequired;
        public IMobileCommand ConfirmationRequiredCommand => _item.ConfirmationRequiredCommand;
        /// <summary>
        /// Returns the same command object as ConfirmationRequiredCommand, so both bindings run one
        /// action.
        /// </summary>
        public IMobileCommand ConfirmationRequiredForInteractWithStrategiesCommand => _item.ConfirmationRequiredCommand;
    }

    public sealed class ExpandableParentAccountViewModel : NotifyPropertyChangedBase, IExpandableParentAccountViewModel
    {
        private readonly System.Action _expandedChanged;
        /// <summary>
        /// Rows start expanded, so a new group shows its followers until the user collapses it.
        /// </summary>
        private bool _isExpanded = true;

        /// <summary>
        /// The callback is stored as given and is called without a null check, so callers must pass
        /// a delegate.
        /// </summary>
        public ExpandableParentAccountViewModel(ICIdTraderAccount account, System.Action expandedChanged)
        {
            AccountViewModel = new ParentAccountViewModel(account);
            _expandedChanged = expandedChanged;
            ToggleIsExpandedCommand = new MobileCommand(() => IsExpanded = !IsExpanded);
        }

        public IParentAccountViewModel AccountViewModel { get; }
        public IMobileCommand ToggleIsExpandedCommand { get; }

        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                // SetProperty returns false when the value is unchanged (for example, true set
                // again while already true), so the owner's callback runs only on a real toggle.
                if (SetProperty(ref _isExpanded, value))
                    _expandedChanged();
            }
        }
    }
}
