/*
 * Helper view models shared by the start-copying and restart-copying pages. A copy validator's
 * violated rules become one text line each, sorted into errors that block copying and warnings
 * that don't. A ready event, raised after the lists are rebuilt, tells the owning page to recheck
 * its command. The restart validator is adapted to the start-copy validator interface so that the
 * same errors and warnings view models serve both pages. A fees view model formats the strategy's
 * fees and minimum investment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
using Common.Domain.Copy.StrategyProviders;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Warnings;
using Common.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Warnings
{
    /// <summary>A violated start-copy rule shown as a line of text (red when it blocks copying).</summary>
    public interface IWarningViewModel
    {
        string Message { get; }
        bool IsError { get; }
        bool HasTooltip { get; }
        IMobileCommand ShowTooltipCommand { get; }
    }

    public sealed class RuleWarningViewModel : IWarningViewModel
    {
        public RuleWarningViewModel(IStartCopyRule rule)
        {
            RuleKind = rule.RuleKind;
            // An Unknown result counts as an error, so a rule whose outcome isn't known still
            // blocks copying.
            IsError = rule.Result == RuleResult.Error || rule.Result == RuleResult.Unknown;
            // The rule kind's name, in words, is the message.
            Message = Regex.Replace(RuleKind.ToString(), "(?<=[a-z])(?=[A-Z])", " ");
        }

        public StartCopyRuleKind RuleKind { get; }
        public string Message { get; }
        public bool IsError { get; }
        public bool HasTooltip => false;
        /// <summary>
        /// Can never execute, in line with HasTooltip always being false.
        /// </summary>
        public IMobileCommand ShowTooltipCommand { get; } = new MobileCommand(() => { }, () => false);
    }
}

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying
{
    public interface IStartCopyingErrorsViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        bool CanStartCopy { get; }
        IReadOnlyList<IWarningViewModel> ErrorViewModels { get; }
    }

    public interface IStartCopyingWarningsViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        IReadOnlyList<IWarningViewModel> WarningViewModels { get; }
    }

    /// <summary>
    /// Shows the validator's violated rules: errors (that block copying) here, warnings in
    /// <see cref="Warnings"/>.
    /// </summary>
    public sealed class StartCopyingErrorsViewModel : NotifyPropertyChangedBase, IStartCopyingErrorsViewModel, IDisposable
    {
        private readonly ICanStartCopyValidator _validator;

        public StartCopyingErrorsViewModel(ICanStartCopyValidator validator)
        {
            _validator = validator;
            _validator.Updated += OnUpdated;
            // Runs once at construction so both lists are filled before the validator's first
            // update. Nothing is subscribed to Updated yet at that point.
            OnUpdated();
        }

        public event Action Updated;

        public bool CanStartCopy => _validator.CanStartCopy;
        public IReadOnlyList<IWarningViewModel> ErrorViewModels { get; private set; }
        public StartCopyingWarningsViewModel Warnings { get; } = new StartCopyingWarningsViewModel();

        private void OnUpdated()
        {
            // The rules are converted once and then split by IsError, so every violated rule
            // appears in exactly one of the two lists.
            var all = _validator.ViolatedRules.Select(rule => (IWarningViewModel)new RuleWarningViewModel(rule)).ToList();
            ErrorViewModels = all.Where(w => w.IsError).ToList();
            // The warnings view model raises its own change notice through SetProperty.
            Warnings.WarningViewModels = all.Where(w => !w.IsError).ToList();
            RaisePropertyChanged(nameof(ErrorViewModels));
            RaisePropertyChanged(nameof(CanStartCopy));
            // Raised last, after both lists and notifications are current, so listeners such as
            // the restart page's OnInputChanged read fresh CanStartCopy values.
            Updated?.Invoke();
        }

        public void Dispose()
        {
            _validator.Updated -= OnUpdated;
            // This view model owns the validator and disposes it; passing one in hands over its
            // lifetime.
            _validator.Dispose();
        }
    }

    /// <summary>
    /// Implements both the start and the restart warnings interfaces, so one instance can be
    /// exposed by either page.
    /// </summary>
    public sealed class StartCopyingWarningsViewModel : NotifyPropertyChangedBase, IStartCopyingWarningsViewModel, RestartCopying.IRestartCopyingWarningsViewModel
    {
        private IReadOnlyList<IWarningViewModel> _warningViewModels = Array.Empty<IWarningViewModel>();

        public IReadOnlyList<IWarningViewModel> WarningViewModels
        {
            get => _warningViewModels;
            // SetProperty raises the change notice only when the new value is a different list
            // reference.
            set => SetProperty(ref _warningViewModels, value);
        }
    }

    /// <summary>The strategy's fees and minimum investment, as texts.</summary>
    public interface IStartCopyingFeesViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        string MinInvestmentString { get; }
        string PerformanceFeeString { get; }
        string ManagementFeeString { get; }
        string CommissionRateString { get; }
    }

    public sealed class StartCopyingFeesViewModel : NotifyPropertyChangedBase, IStartCopyingFeesViewModel
    {
        private readonly IStrategyProviderDetails _details;
        private readonly IValueViewModel<decimal?> _minInvestment;
        private readonly Func<string> _currency;

        /// <param name="minInvestment">The minimum investment in the investing account's currency.</param>
        public StartCopyingFeesViewModel(IStrategyProviderDetails details, IValueViewModel<decimal?> minInvestment, Func<string> currency)
        {
            _details = details;
            _minInvestment = minInvestment;
            _currency = currency;
            // Only a value that raises change notices keeps the minimum text live; otherwise the
            // text is fixed from when it is first read.
            if (minInvestment is System.ComponentModel.INotifyPropertyChanged notify)
                notify.PropertyChanged += (s, e) => RaisePropertyChanged(nameof(MinInvestmentString));
        }

        /// <summary>
        /// A number in the given value is shown with 2 digits in the currency that _currency
        /// returns. Otherwise the strategy's own minimum is shown, in its deposit currency with
        /// that currency's digit count.
        /// </summary>
        public string MinInvestmentString => _minInvestment.Value is decimal min
            ? CopyFormat.Money(min, 2, _currency())
            : CopyFormat.Money(_details.MinInvestment, _details.DepositCurrencyDigits, _details.DepositCurrency);

        public string PerformanceFeeString => CopyFormat.Percent(_details.PerformanceFeePercent);
        public string ManagementFeeString => CopyFormat.Percent(_details.ManagementFeePercent);
        /// <summary>
        /// The commission rate is always formatted with 2 digits as USD, whatever account is used.
        /// </summary>
        public string CommissionRateString => CopyFormat.Money(_details.CommissionRate, 2, "USD");
    }
}

namespace Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying
{
    public interface IRestartCopyingWarningsViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        IReadOnlyList<IWarningViewModel> WarningViewModels { get; }
    }

    /// <summary>Lets the restart rules' validator feed the same errors and warnings lists.</summary>
    public sealed class RestartValidatorAdapter : ICanStartCopyValidator
    {
        private readonly ICanRestartCopyValidator _validator;

        public RestartValidatorAdapter(ICanRestartCopyValidator validator)
        {
            _validator = validator;
        }

        public bool CanStartCopy => _validator.CanStartCopy;
        public IReadOnlyCollection<IStartCopyRule> ViolatedRules => _validator.ViolatedRules;

        public event Action Updated
        {
            // The handler is attached directly to the restart validator, so removing the same
            // delegate through the adapter detaches it from that validator.
            add => _validator.Updated += value;
            remove => _validator.Updated -= value;
        }

        /// <summary>
        /// Disposing the adapter disposes the restart validator it wraps.
        /// </summary>
        public void Dispose() => _validator.Dispose();
    }
}
