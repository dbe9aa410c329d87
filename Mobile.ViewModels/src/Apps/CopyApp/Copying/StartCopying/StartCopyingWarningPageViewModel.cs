/*
 * Holds the disclaimer page's five confirmation flags and enables its sticky button only when all
 * of them are set; the button then runs the callback the start page passed in. Every checkbox
 * property and toggle command goes through Set, the single place that updates a flag, notifies the
 * view and refreshes the button.
 */
using System;
using Core.Binding.Core;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
    /// <summary>The disclaimer page: five statements the investor confirms before copying starts.</summary>
    public interface IStartCopyingWarningPageViewModel : INavigatableViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        bool Checkbox1 { get; set; }
        bool Checkbox2 { get; set; }
        bool Checkbox3 { get; set; }
        bool Checkbox4 { get; set; }
        bool Checkbox5 { get; set; }
        IMobileCommand ToggleCheckbox1 { get; }
        IMobileCommand ToggleCheckbox2 { get; }
        IMobileCommand ToggleCheckbox3 { get; }
        IMobileCommand ToggleCheckbox4 { get; }
        IMobileCommand ToggleCheckbox5 { get; }
        string StrategyName { get; }
        string BrokerTitle { get; }
        string StickyButtonTitle { get; }
        IMobileCommand StickyButtonCommand { get; }
    }
}

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying
{
    /// <summary>
    /// Starting is allowed only when all five statements are checked; the sticky button then runs
    /// the confirmed start.
    /// </summary>
    public sealed class StartCopyingWarningPageViewModel : NotifyPropertyChangedBase, IStartCopyingWarningPageViewModel
    {
        /// <summary>
        /// Index i backs Checkbox(i+1). All flags start false, so the button starts disabled.
        /// </summary>
        private readonly bool[] _checked = new bool[5];
        private readonly MobileCommand _stickyButtonCommand;

        public StartCopyingWarningPageViewModel(string strategyName, string brokerTitle, Action confirmed)
        {
            StrategyName = strategyName;
            BrokerTitle = brokerTitle;
            // The confirmed callback runs as given. CanExecute reads all five flags on each check:
            // four checked and one clear gives false.
            _stickyButtonCommand = new MobileCommand(confirmed, () => Array.TrueForAll(_checked, c => c));
            // The toggles go through the property setters, so a tap notifies the view and
            // refreshes the button exactly like a direct set.
            ToggleCheckbox1 = new MobileCommand(() => Checkbox1 = !Checkbox1);
            ToggleCheckbox2 = new MobileCommand(() => Checkbox2 = !Checkbox2);
            ToggleCheckbox3 = new MobileCommand(() => Checkbox3 = !Checkbox3);
            ToggleCheckbox4 = new MobileCommand(() => Checkbox4 = !Checkbox4);
            ToggleCheckbox5 = new MobileCommand(() => Checkbox5 = !Checkbox5);
        }

        public string AnalyticScreenId => "Copy.StartCopyingWarning";

        public bool Checkbox1 { get => _checked[0]; set => Set(0, value); }
        public bool Checkbox2 { get => _checked[1]; set => Set(1, value); }
        public bool Checkbox3 { get => _checked[2]; set => Set(2, value); }
        public bool Checkbox4 { get => _checked[3]; set => Set(3, value); }
        public bool Checkbox5 { get => _checked[4]; set => Set(4, value); }

        public IMobileCommand ToggleCheckbox1 { get; }
        public IMobileCommand ToggleCheckbox2 { get; }
        public IMobileCommand ToggleCheckbox3 { get; }
        public IMobileCommand ToggleCheckbox4 { get; }
        public IMobileCommand ToggleCheckbox5 { get; }

        public string StrategyName { get; }
        public string BrokerTitle { get; }
        public string StickyButtonTitle => MobileStrings.StartCopying;
        public IMobileCommand StickyButtonCommand => _stickyButtonCommand;

        private void Set(int index, bool value)
        {
            // An unchanged value returns early, so no notification or CanExecute refresh is
            // raised.
            if (_checked[index] == value)
                return;
            _checked[index] = value;
            // The name is built from the index, so index 2 raises "Checkbox3"; it must keep
            // matching the property names above.
            RaisePropertyChanged("Checkbox" + (index + 1));
            // Lets the button enable as soon as the last box is checked and disable as soon as one
            // is cleared.
            _stickyButtonCommand.RaiseCanExecuteChanged();
        }
    }
}
