using System;
using System.Collections.Generic;
using System.Linq;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.ViewModels.Apps.Blotter.Filter
{
    /// <summary>A row of the blotter filter: checked while what it stands for is shown in the blotter.</summary>
    public class BlotterFilterItemViewModel : NotifyPropertyChangedBase, ISimpleCheckBoxTreeItemViewModel
    {
        private readonly Func<bool> _isChecked;
        private readonly Action<bool> _setChecked;
        private bool _written;

        public BlotterFilterItemViewModel(string title, Func<bool> isChecked, Action<bool> setChecked, IBlotterFilterSettings settings)
        {
            Title = title;
            _isChecked = isChecked;
            _setChecked = setChecked;
            // A tap on the row's check box writes IsChecked through its two-way binding and then runs this command: it
            // toggles only when nothing wrote the state since it last ran.
            ToggleIsCheckedCommand = new MobileCommand(() =>
            {
                if (!_written)
                    IsChecked = !IsChecked;
                _written = false;
            });
            settings.Changed += () => RaisePropertyChanged(nameof(IsChecked));
        }

        public string Title { get; }

        public bool IsChecked
        {
            get => _isChecked();
            set
            {
                if (value == _isChecked())
                    return;
                _setChecked(value);
                _written = true;
            }
        }

        public IMobileCommand ToggleIsCheckedCommand { get; }
    }

    /// <summary>
    /// A group of blotter filter rows: checked when all its rows are, unchecked when none is, undecided
    /// (null) otherwise; its toggle checks all rows unless all are checked, then unchecks them.
    /// </summary>
    public class BlotterFilterGroupViewModel : NotifyPropertyChangedBase, ICheckBoxTreeGroupViewModel
    {
        private bool _isUpdating;

        public BlotterFilterGroupViewModel(string title, IReadOnlyList<ISimpleCheckBoxTreeItemViewModel> items, IBlotterFilterSettings settings)
        {
            Title = title;
            SetItems(items);
            ToggleIsCheckedCommand = new MobileCommand(() =>
            {
                var isChecked = IsChecked != true;
                foreach (var item in CheckBoxItems)
                    item.IsChecked = isChecked;
            });
            settings.Changed += () => RaisePropertyChanged(nameof(IsChecked));
        }

        public string Title { get; }

        public bool? IsChecked
        {
            get
            {
                var checkedCount = CheckBoxItems.Count(item => item.IsChecked);
                return checkedCount == CheckBoxItems.Count ? true : checkedCount == 0 ? false : (bool?)null;
            }
        }

        public IReadOnlyList<ICheckBoxTreeItemViewModel> Items { get; private set; }

        public IMobileCommand ToggleIsCheckedCommand { get; }

        public bool IsUpdating
        {
            get => _isUpdating;
            set => SetProperty(ref _isUpdating, value);
        }

        private IReadOnlyList<ISimpleCheckBoxTreeItemViewModel> CheckBoxItems { get; set; }

        /// <summary>Replaces the rows (the alias groups get theirs once the aliases are loaded).</summary>
        public void SetItems(IReadOnlyList<ISimpleCheckBoxTreeItemViewModel> items)
        {
            CheckBoxItems = items;
            Items = items;
            RaisePropertyChanged(nameof(Items));
            RaisePropertyChanged(nameof(IsChecked));
        }
    }

    /// <summary>A blotter filter group without rows whose settings open on a screen of their own.</summary>
    public class BlotterFilterGroupWithSettingsViewModel : NotifyPropertyChangedBase, ICheckBoxTreeGroupWithSettingsViewModel
    {
        private readonly BlotterFilterItemViewModel _item;

        public BlotterFilterGroupWithSettingsViewModel(BlotterFilterItemViewModel item, Action openSettings)
        {
            _item = item;
            _item.PropertyChanged += (sender, args) =>
            {
                RaisePropertyChanged(nameof(IsChecked));
                RaisePropertyChanged(nameof(SettingsVisible));
            };
            OpenSettingsCommand = new MobileCommand(openSettings, () => SettingsVisible);
        }

        public string Title => _item.Title;

        public bool IsChecked => _item.IsChecked;

        public IMobileCommand ToggleIsCheckedCommand => _item.ToggleIsCheckedCommand;

        public IMobileCommand OpenSettingsCommand { get; }

        /// <summary>The settings of a group left out of the blotter do not matter.</summary>
        public bool SettingsVisible => _item.IsChecked;
    }
}
