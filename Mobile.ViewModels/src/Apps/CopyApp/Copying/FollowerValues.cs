/*
 * Bundles three live values for one follower: currency digits, currency name and formatted equity.
 * The factory creates the three domain sources for the follower, and FollowerValues wraps each one
 * in a ValueSourceViewModel, so every Create call yields an independent set. Whoever holds the
 * bundle disposes it, which disposes all three wrappers.
 */
using System;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.Equity;
using Common.Domain.Copy.Followers.FundsManagement;
using Common.Domain.ValueSources;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.CopyApp.Copying
{
    /// <summary>
    /// The follower's currency digits, currency name and formatted equity, shown by the funds and
    /// stop-loss forms.
    /// </summary>
    public sealed class FollowerValues : IDisposable
    {
        public FollowerValues(IValueSource<int> currencyDigits, IValueSource<string> currencyName, IValueSource<string> formattedEquity)
        {
            CurrencyDigits = new ValueSourceViewModel<int>(currencyDigits, true);
            CurrencyName = new ValueSourceViewModel<string>(currencyName, true);
            FormattedEquity = new ValueSourceViewModel<string>(formattedEquity, true);
        }

        public ValueSourceViewModel<int> CurrencyDigits { get; }
        public ValueSourceViewModel<string> CurrencyName { get; }
        public ValueSourceViewModel<string> FormattedEquity { get; }

        public void Dispose()
        {
            CurrencyDigits.Dispose();
            CurrencyName.Dispose();
            FormattedEquity.Dispose();
        }
    }

    public interface IFollowerValuesFactory
    {
        FollowerValues Create(IFollower follower);
    }

    [Export(typeof(IFollowerValuesFactory))]
    public sealed class FollowerValuesFactory : IFollowerValuesFactory
    {
        private readonly IFactory<IFollower, IFollowerCurrencyDigitsValueSource> _digits;
        private readonly IFactory<IFollower, IFollowerCurrencyNameValueSource> _name;
        private readonly IFollowerFormattedEquityValueSourceFactory _equity;

        public FollowerValuesFactory(IFactory<IFollower, IFollowerCurrencyDigitsValueSource> digits,
            IFactory<IFollower, IFollowerCurrencyNameValueSource> name, IFollowerFormattedEquityValueSourceFactory equity)
        {
            _digits = digits;
            _name = name;
            _equity = equity;
        }

        /// <summary>
        /// The digits, name and equity sources are created in that order on every call; nothing is
        /// cached between calls.
        /// </summary>
        public FollowerValues Create(IFollower follower) => new FollowerValues(_digits.Create(follower), _name.Create(follower), _equity.Create(follower));
    }
}
