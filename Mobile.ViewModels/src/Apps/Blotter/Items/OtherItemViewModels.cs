/*
 * Builds the blotter cards for events that are not trades: a new account, a deposit or withdrawal,
 * a sign-in to the CId and an event of unknown type, plus the picture of a news card. Each card
 * derives from BlotterCardViewModel over its event interface, reads the event through Data and
 * names itself through a Title override. Deposits and withdrawals share one class: two public
 * constructors pass a flag and the event's fields to one private constructor. Numbers are written
 * with the invariant culture, so the text reads the same in every phone locale.
 */
using System.Globalization;
using Common.Domain.Account;
using Common.Domain.Blotter.Events;
using Mobile.ViewModels.Base;
using Core.Binding.Core;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.Blotter.Items
{
    /// <summary>The picture of a news card; Image stays null (a spinner shows) until it is loaded from Url.</summary>
    public sealed class BlotterImageViewModel : NotifyPropertyChangedBase
    {
        /// <summary>
        /// Set only through SetProperty in the Image setter, so the bound view hears when the
        /// loaded bytes arrive and can replace the spinner.
        /// </summary>
        private byte[] _image;

        public BlotterImageViewModel(string url)
        {
            Url = url;
        }

        public string Url { get; }

        public byte[] Image
        {
            get => _image;
            set => SetProperty(ref _image, value);
        }
    }
}

namespace Mobile.ViewModels.Apps.Blotter.Items.AccountCreated
{
    public interface IAccountCreatedItemViewModel : IBlotterCardViewModel
    {
        string AccountTypeString { get; }
        string DepositCurrency { get; }
        string Leverage { get; }
        bool IsLive { get; }
    }

    public sealed class AccountCreatedItemViewModel : BlotterCardViewModel<IAccountCreatedItem>, IAccountCreatedItemViewModel
    {
        public AccountCreatedItemViewModel(IAccountCreatedItem item, BlotterItemContext context) : base(item, context)
        {
        }

        /// <summary>
        /// Worked example: a live account with login 12345 gives "Live account 12345 created", a
        /// demo one "Demo account 12345 created".
        /// </summary>
        public override string Title => (Data.Live ? "Live" : "Demo") + " account " + Data.TraderLogin.ToString(CultureInfo.InvariantCulture) + " created";
        public string AccountTypeString => Data.TraderAccountType.ToString();
        public string DepositCurrency => Data.DepositCurrency;
        /// <summary>
        /// The "0.##" format drops trailing zeros and keeps at most two decimals: leverage 100
        /// gives "1:100", 33.333 gives "1:33.33". The invariant culture keeps the decimal point a
        /// dot whatever the phone's language.
        /// </summary>
        public string Leverage => "1:" + Data.Leverage.ToString("0.##", CultureInfo.InvariantCulture);
        public bool IsLive => Data.Live;
    }
}

namespace Mobile.ViewModels.Apps.Blotter.Items.Deposit
{
    /// <summary>A deposit or a withdrawal: the account's funds moved.</summary>
    public interface IDepositItemViewModel : IBlotterCardViewModel
    {
        string Account { get; }
        EnvironmentType EnvironmentType { get; }
        string Balance { get; }
        string Description { get; }
        string Note { get; }
        long TransactionId { get; }
    }

    public sealed class DepositItemViewModel : BlotterCardViewModel<IBlotterItem>, IDepositItemViewModel
    {
        /// <summary>
        /// Chosen by the public constructor that was called; it is the only thing that tells a
        /// deposit card from a withdrawal card.
        /// </summary>
        private readonly bool _isDeposit;
        private readonly Common.Domain.CId.Account.ICIdTraderAccount _account;
        private readonly decimal _amount;
        private readonly decimal _balance;

        /// <summary>
        /// Both public constructors copy the same fields from their event into the private
        /// constructor, so the two kinds of event share every property below.
        /// </summary>
        public DepositItemViewModel(IDepositBlotterItem item, BlotterItemContext context)
            : this(item, context, true, item.TraderAccount, item.Amount, item.Balance, item.Note, item.TransactionId)
        {
        }

        public DepositItemViewModel(IWithdrawalBlotterItem item, BlotterItemContext context)
            : this(item, context, false, item.TraderAccount, item.Amount, item.Balance, item.Note, item.TransactionId)
        {
        }

        /// <summary>
        /// The base is typed over IBlotterItem rather than either event interface, so one class can
        /// hold both kinds; the event's own fields live in the fields set here and are not read
        /// back from Data.
        /// </summary>
        private DepositItemViewModel(IBlotterItem item, BlotterItemContext context, bool isDeposit, Common.Domain.CId.Account.ICIdTraderAccount account,
                                     decimal amount, decimal balance, string note, long transactionId) : base(item, context)
        {
            _isDeposit = isDeposit;
            _account = account;
            _amount = amount;
            _balance = balance;
            Note = note;
            TransactionId = transactionId;
        }

        public override string Title => _isDeposit ? "Deposit" : "Withdrawal";
        public string Account => BlotterItemContext.Account(_account);
        public EnvironmentType EnvironmentType => BlotterItemContext.Environment(_account);
        /// <summary>
        /// When the account is null, the currency is null too and two digits are used, so a missing
        /// account still gives a balance text.
        /// </summary>
        public string Balance => BlotterItemContext.Amount(_balance, _account?.DepositCurrency, _account?.DepositCurrencyDigits ?? 2);

        /// <summary>
        /// The verb follows the flag and the amount uses the same currency and digits rule as
        /// Balance, e.g. "Deposited " followed by the formatted amount.
        /// </summary>
        public string Description => (_isDeposit ? "Deposited " : "Withdrew ")
            + BlotterItemContext.Amount(_amount, _account?.DepositCurrency, _account?.DepositCurrencyDigits ?? 2);

        public string Note { get; }
        public long TransactionId { get; }
    }
}

namespace Mobile.ViewModels.Apps.Blotter.Items.CtidLogin
{
    public interface ICtidLoginItemViewModel : IBlotterCardViewModel
    {
        string Application { get; }
        string Device { get; }
        string City { get; }
        string IpAddress { get; }
        MapCoordinate Coordinate { get; }
        IValueViewModel<string> SignInTimeViewModel { get; }
        IMobileCommand ManageSessionsCommand { get; }
    }

    /// <summary>A sign-in to the user's CId: where and on what it happened.</summary>
    public sealed class CtidLoginItemViewModel : BlotterCardViewModel<ICtidLoginItem>, ICtidLoginItemViewModel
    {
        public CtidLoginItemViewModel(ICtidLoginItem item, BlotterItemContext context) : base(item, context)
        {
            // Built once from the event's latitude, longitude and city, so the map point does not
            // change while the card lives.
            Coordinate = new MapCoordinate(item.Latitude, item.Longitude, item.City);
            // Reuses the card's TimeViewModel from the base, so the sign-in time shows the same
            // way as the time of every other card.
            SignInTimeViewModel = TimeViewModel;
            ManageSessionsCommand = new MobileCommand(() => { }, () => false);
        }

        public override string Title => "New sign-in to your CId";
        public string Application => Data.Application;
        public string Device => Data.Device;
        public string City => Data.City;
        public string IpAddress => Data.IpAddress;
        public MapCoordinate Coordinate { get; }
        public IValueViewModel<string> SignInTimeViewModel { get; }
        public IMobileCommand ManageSessionsCommand { get; }
    }
}

namespace Mobile.ViewModels.Apps.Blotter.Items.Unknown
{
    public interface IUnknownBlotterItemViewModel : IBlotterCardViewModel
    {
        int ProtocolEventType { get; }
    }

    /// <summary>An event the app does not know; its card names the raw protocol code.</summary>
    public sealed class UnknownBlotterItemViewModel : BlotterCardViewModel<IUnknownBlotterItem>, IUnknownBlotterItemViewModel
    {
        public UnknownBlotterItemViewModel(IUnknownBlotterItem item, BlotterItemContext context) : base(item, context)
        {
        }

        /// <summary>
        /// ProtocolEventType is written with the invariant culture, so the code in the title reads
        /// the same in every locale.
        /// </summary>
        public override string Title => "Unknown event type: " + ProtocolEventType.ToString(CultureInfo.InvariantCulture);
        public int ProtocolEventType => Data.ProtocolEventType;
    }
}
