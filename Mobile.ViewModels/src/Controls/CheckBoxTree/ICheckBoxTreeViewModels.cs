using System.Collections.Generic;
using System.ComponentModel;
using Core.Binding.Core;

namespace Mobile.ViewModels.Controls.CheckBoxTree
{
    /// <summary>A row of a check box tree: a title and a check box.</summary>
    public interface ICheckBoxTreeItemViewModel : INotifyPropertyChanged
    {
        string Title { get; }

        IMobileCommand ToggleIsCheckedCommand { get; }
    }

    /// <summary>A leaf row whose check box the user toggles.</summary>
    public interface ISimpleCheckBoxTreeItemViewModel : ICheckBoxTreeItemViewModel
    {
        bool IsChecked { get; set; }
    }

    /// <summary>A leaf row with a button that opens the symbol aliases of its feed.</summary>
    public interface IAliasCheckBoxTreeItemViewModel : ISimpleCheckBoxTreeItemViewModel
    {
        IMobileCommand OpenSymbolAliasesCommand { get; }
    }

    /// <summary>A leaf row with a description under its title.</summary>
    public interface IDetailsCheckBoxTreeItemViewModel : ISimpleCheckBoxTreeItemViewModel
    {
        string Description { get; }
    }

    /// <summary>A group: its check box is checked when all items are, null when only some are.</summary>
    public interface ICheckBoxTreeGroupViewModel : ICheckBoxTreeItemViewModel
    {
        bool? IsChecked { get; }

        IReadOnlyList<ICheckBoxTreeItemViewModel> Items { get; }

        bool IsUpdating { get; }
    }

    /// <summary>A group without items that opens its own settings screen.</summary>
    public interface ICheckBoxTreeGroupWithSettingsViewModel : ICheckBoxTreeItemViewModel
    {
        bool IsChecked { get; }

        IMobileCommand OpenSettingsCommand { get; }

        bool SettingsVisible { get; }
    }
}
