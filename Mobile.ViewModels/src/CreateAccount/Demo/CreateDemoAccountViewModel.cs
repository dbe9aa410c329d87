/*
 * Builds the demo-account screen. A deposit model validates a typed or picked amount. A form feeds
 * that amount and its validity into the shared account-creation base. A screen wrapper owns the
 * form. Any property change on the deposit re-raises the form's can-create state, so the create
 * command follows the deposit's validity as the user edits it.
 */
using System.Collections.Generic;
using Core.Binding.Core;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.CreateAccount.Demo
{
    /// <summary>The keys of the demo deposit's Errors.</summary>
    public static class ErrorType
    {
        /// <summary>
        /// nameof yields "Value", so the error sits under the same key as the property it belongs
        /// to.
        /// </summary>
        public const string Value = nameof(DemoDepositViewModel.Value);
    }

    /// <summary>The demo deposit: a typed or picked amount that must be positive.</summary>
    public sealed class DemoDepositViewModel : NotifyPropertyChangedBase
    {
        private decimal? _value;

        public DemoDepositViewModel(IReadOnlyList<decimal> predefinedValues)
        {
            PredefinedValues = predefinedValues;
            // The first predefined amount is preselected. With an empty list the value starts as
            // null, which IsValid treats as invalid.
            _value = predefinedValues.Count > 0 ? predefinedValues[0] : (decimal?)null;
        }

        public IReadOnlyList<decimal> PredefinedValues { get; }

        public decimal? Value
        {
            get => _value;
            set
            {
                // SetProperty reports whether the value changed, so the error is recomputed only
                // on a real change. A valid amount clears the key by storing null under it.
                if (SetProperty(ref _value, value))
                    Errors[ErrorType.Value] = IsValid ? null : MobileStrings.DemoDeposit_MustBePositive;
            }
        }

        public ValidationErrors Errors { get; } = new ValidationErrors();

        /// <summary>
        /// This is a lifted comparison: null &gt; 0 is false, so null, 0 and negative amounts are
        /// all invalid, while 10000 is valid.
        /// </summary>
        public bool IsValid => Value > 0;
    }

    public interface ICreateDemoAccountFormViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        IAdvancedAccountSettingsViewModel AdvancedAccountSettingsViewModel { get; }
        IReadOnlyList<string> Currencies { get; }
        string Currency { get; set; }
        string Summary { get; }
        DemoDepositViewModel DepositViewModel { get; }
        IMobileCommand CreateAccountCommand { get; }
    }

    public sealed class CreateDemoAccountFormViewModel : CreateAccountFormViewModelBase, ICreateDemoAccountFormViewModel
    {
        /// <summary>
        /// Passes false as the base's first argument, where the live form passes true.
        /// </summary>
        public CreateDemoAccountFormViewModel(string brokerName, IAccountCreationService accountCreationService, INavigationService navigationService)
            : base(false, brokerName, accountCreationService, navigationService, new AdvancedAccountSettingsViewModel(true, true))
        {
            // These are the amounts offered for picking; the first, 10000, becomes the starting
            // value.
            DepositViewModel = new DemoDepositViewModel(new[] { 10000m, 50000m, 100000m, 500000m, 1000000m });
            // The handler ignores which property changed, so any deposit change makes the base
            // recheck CanCreate and refresh the create command.
            DepositViewModel.PropertyChanged += (_, _) => RaiseCanCreateChanged();
        }

        public DemoDepositViewModel DepositViewModel { get; }

        protected override bool CanCreate() => DepositViewModel.IsValid;

        /// <summary>
        /// The base reads the amount to send through this override; here it is whatever the deposit
        /// model holds, possibly null.
        /// </summary>
        protected override decimal? Deposit => DepositViewModel.Value;
    }

    public interface ICreateDemoAccountViewModel : INavigatableViewModel, System.ComponentModel.INotifyPropertyChanged
    {
        ICreateDemoAccountFormViewModel FormViewModel { get; }
        bool IsInitialized { get; }
    }

    /// <summary>The screen that opens a demo account at the broker.</summary>
    public sealed class CreateDemoAccountViewModel : NotifyPropertyChangedBase, ICreateDemoAccountViewModel
    {
        public CreateDemoAccountViewModel(string brokerName, IAccountCreationService accountCreationService, INavigationService navigationService)
        {
            FormViewModel = new CreateDemoAccountFormViewModel(brokerName, accountCreationService, navigationService);
        }

        public string AnalyticScreenId => "CreateDemoAccount";
        public ICreateDemoAccountFormViewModel FormViewModel { get; }
        /// <summary>
        /// Always true, because the form is built in the constructor and nothing is loaded later.
        /// </summary>
        public bool IsInitialized => true;
    }
}
