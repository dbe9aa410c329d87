using System.Collections.Generic;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.Groups
{
    /// <summary>
    /// A group row of the symbol tree (asset class or category): expanding it shows its children right below it
    /// in the flat list the tree view shows.
    /// </summary>
    public abstract class ExpandableSymbolsGroupViewModelBase : NotifyPropertyChangedBase, IExpandableGroup<object>
    {
        private bool _isExpanded;

        protected ExpandableSymbolsGroupViewModelBase(string name)
        {
            Name = name;
            ToggleIsExpandedCommand = new MobileCommand(() => IsExpanded = !IsExpanded);
        }

        public string Name { get; }

        public IList<object> Children { get; } = new List<object>();

        public bool IsExpanded
        {
            get => _isExpanded;
            set => SetProperty(ref _isExpanded, value);
        }

        public IMobileCommand ToggleIsExpandedCommand { get; }
    }
}
