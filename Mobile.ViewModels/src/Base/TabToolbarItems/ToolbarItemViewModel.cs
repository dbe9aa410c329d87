using Core.Binding.Core;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Base.TabToolbarItems
{
    /// <summary>An icon button of a tab's toolbar: always shown, a tap runs its command.</summary>
    public sealed class ToolbarItemViewModel : NotifyPropertyChangedBase, IToolbarItemViewModel
    {
        public ToolbarItemViewModel(TabToolbarItemKind kind, string title, IMobileCommand command)
        {
            Kind = kind;
            Title = title;
            Command = command;
        }

        public TabToolbarItemKind Kind { get; }

        public string Title { get; }

        public bool IsVisible => true;

        public IMobileCommand Command { get; }
    }
}
