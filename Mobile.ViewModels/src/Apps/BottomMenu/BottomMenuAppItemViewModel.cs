/*
 * Holds one app of the bottom bar: its kind, caption and the type of its root page, which
 * BottomMenuViewModel compares against the bottom of the back stack to set IsSelected. The command
 * opens the app only while it is not already selected.
 */
using System;
using Common.Domain.Services.App;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.BottomMenu
{
    /// <summary>One app of the bottom bar: selected while the app's page is at the bottom of the back stack.</summary>
    public class BottomMenuAppItemViewModel : NotifyPropertyChangedBase, IBottomMenuAppItemViewModel
    {
        private bool _isSelected;

        public BottomMenuAppItemViewModel(AppKind appKind, string caption, Type appViewModelType, Action open)
        {
            AppKind = appKind;
            Caption = caption;
            AppViewModelType = appViewModelType;
            // The can-execute check reads IsSelected each time it runs, so a tap on the app
            // already open does nothing.
            Command = new MobileCommand(open, () => !IsSelected);
        }

        public AppKind AppKind { get; }

        public string Caption { get; }

        public Type AppViewModelType { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // SetProperty reports whether the value really changed; only then is the command
                // told to check again, so a repeat of the same value sends no extra notices.
                if (SetProperty(ref _isSelected, value))
                    ((MobileCommand)Command).RaiseCanExecuteChanged();
            }
        }

        public string BadgeValue => null;

        public IMobileCommand Command { get; }
    }
}
