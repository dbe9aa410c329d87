/*
 * Wraps single profile answers (text, date, yes/no, agreement and list choice) as bindable view
 * models that keep no value of their own and read and write the profile through getter and setter
 * delegates. Each typed setter ignores an unchanged value, writes through its delegate, then calls
 * the base OnValueChanged, which marks the answer edited and re-runs the check if a message is
 * already showing. The shared base picks between the required-answer error and the server warning
 * from IsRequired, IsEmpty and the server callback, so subclasses only define the typed value and
 * IsEmpty. Sections call Validate on these answers and read IsMarkedInvalid to set their own
 * state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Core.Binding.Core;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.Hyperlink;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Properties
{
    public enum TitleStyle
    {
        DefaultStyle,
        LabelStyle
    }

    /// <summary>
    /// Everything a view binds to for any answer; HasWarnings tells whether ErrorOrWarning holds
    /// the server warning rather than the required-field error.
    /// </summary>
    public interface IKycProfilePropertyViewModel : INotifyPropertyChanged, IViewModelWithValidation
    {
        string Title { get; }
        bool IsEnabled { get; }
        string ErrorOrWarning { get; }
        bool HasWarnings { get; }
    }

    /// <summary>
    /// One answer of the profile, read from and written to the profile through its accessors. A
    /// required answer left empty is an error; an answer the server marked invalid is a warning
    /// until the user changes it.
    /// </summary>
    public abstract class KycProfilePropertyViewModelBase : NotifyPropertyChangedBase, IKycProfilePropertyViewModel
    {
        /// <summary>
        /// Asked on every read of IsMarkedInvalid, so the verdict follows the profile's current
        /// data; when it is null the answer is never marked invalid.
        /// </summary>
        private readonly Func<bool> _isValidOnServer;
        /// <summary>
        /// Set by the first real change and never cleared, so once the user edits an answer the
        /// server's verdict is ignored for the life of this view model.
        /// </summary>
        private bool _isEdited;
        private bool _isEnabled = true;
        private string _errorOrWarning;
        private bool _hasWarnings;

        protected KycProfilePropertyViewModelBase(string title, bool isRequired, Func<bool> isValidOnServer)
        {
            Title = title;
            IsRequired = isRequired;
            _isValidOnServer = isValidOnServer;
        }

        public string Title { get; }

        public bool IsRequired { get; }

        /// <summary>
        /// Validate writes the shown message here under the key "Value", the same property name
        /// OnValueChanged raises for every subclass.
        /// </summary>
        public ValidationErrors Errors { get; } = new ValidationErrors();

        public bool IsEnabled
        {
            get => _isEnabled;
            set => SetProperty(ref _isEnabled, value);
        }

        public string ErrorOrWarning
        {
            get => _errorOrWarning;
            private set => SetProperty(ref _errorOrWarning, value);
        }

        public bool HasWarnings
        {
            get => _hasWarnings;
            private set => SetProperty(ref _hasWarnings, value);
        }

        public abstract bool IsEmpty { get; }

        /// <summary>The server's verdict on the saved answer; an edited answer is no longer the saved one.</summary>
        public bool IsMarkedInvalid => !_isEdited && !IsEmpty && _isValidOnServer != null && !_isValidOnServer();

        /// <summary>Shows the error or warning of the answer; false when a required answer is missing.</summary>
        public bool Validate()
        {
            // An empty answer is never marked invalid, so missing and warning cannot both hold;
            // the missing case takes the required-field message.
            var isMissing = IsRequired && IsEmpty;
            // Set before ErrorOrWarning because the next line reads it to choose the message.
            HasWarnings = !isMissing && IsMarkedInvalid;
            ErrorOrWarning = isMissing ? MobileStrings.ActivateAccount_FieldIsRequired : HasWarnings ? MobileStrings.ActivateAccount_CheckThisAnswer : null;
            Errors["Value"] = ErrorOrWarning;
            // A warning does not fail the check: an answer the server marked invalid still returns
            // true, so the section can go on past it.
            return !isMissing;
        }

        /// <summary>
        /// Subclasses call this only after they have written a new value through their setter.
        /// </summary>
        protected void OnValueChanged()
        {
            // Marking the answer edited first makes IsMarkedInvalid false, so the check below
            // clears a server warning as soon as the user changes the answer.
            _isEdited = true;
            RaisePropertyChanged("Value");
            // Only re-checks when a message is already shown, so typing into a fresh field raises
            // no required error before the user continues; once shown, the message updates or
            // clears as the user types.
            if (ErrorOrWarning != null)
                Validate();
        }
    }
}

namespace Mobile.ViewModels.Kyc.Properties.Editable.StringProperties
{
    /// <summary>
    /// Only stored and exposed for the view; nothing in these view models reads it.
    /// </summary>
    public enum StringPropertyKind
    {
        Regular,
        Name,
        Email,
        Numeric,
        Password
    }

    public interface IKycProfileStringPropertyViewModel : IKycProfilePropertyViewModel
    {
        string Value { get; set; }
        StringPropertyKind Kind { get; }
    }

    public sealed class KycProfileStringPropertyViewModel : KycProfilePropertyViewModelBase, IKycProfileStringPropertyViewModel
    {
        private readonly Func<string> _get;
        private readonly Action<string> _set;

        /// <summary>
        /// Text answers are the only ones that can be optional; isRequired defaults to true and the
        /// other types always pass true.
        /// </summary>
        public KycProfileStringPropertyViewModel(string title, StringPropertyKind kind, Func<string> get, Action<string> set, Func<bool> isValidOnServer, bool isRequired = true)
            : base(title, isRequired, isValidOnServer)
        {
            Kind = kind;
            _get = get;
            _set = set;
        }

        public StringPropertyKind Kind { get; }

        public string Value
        {
            get => _get();
            set
            {
                // Compares with the profile's current value rather than a cached one, so writing
                // the same text again does not mark the answer edited.
                if (_get() == value)
                    return;
                _set(value);
                OnValueChanged();
            }
        }

        /// <summary>
        /// Whitespace-only text counts as empty: "  " is still written to the profile but fails a
        /// required check.
        /// </summary>
        public override bool IsEmpty => string.IsNullOrWhiteSpace(Value);
    }
}

namespace Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties
{
    public interface IKycProfileDatePropertyViewModel : IKycProfilePropertyViewModel
    {
        DateTime? Value { get; set; }
    }

    public sealed class KycProfileDatePropertyViewModel : KycProfilePropertyViewModelBase, IKycProfileDatePropertyViewModel
    {
        private readonly Func<DateTime?> _get;
        private readonly Action<DateTime?> _set;

        /// <summary>
        /// Dates are always required; defaultValue only seeds the picker and is never written to
        /// the profile.
        /// </summary>
        public KycProfileDatePropertyViewModel(string title, DateTime defaultValue, Func<DateTime?> get, Action<DateTime?> set, Func<bool> isValidOnServer)
            : base(title, true, isValidOnServer)
        {
            DefaultValue = defaultValue;
            _get = get;
            _set = set;
        }

        /// <summary>The date the picker opens on while no date is chosen.</summary>
        public DateTime DefaultValue { get; }

        public DateTime? Value
        {
            get => _get();
            set
            {
                // Nullable comparison: null to null is no change, null to a date is one.
                if (_get() == value)
                    return;
                _set(value);
                OnValueChanged();
                // TextValue mirrors Value, so it needs its own notification after the base has
                // raised "Value".
                RaisePropertyChanged(nameof(TextValue));
            }
        }

        /// <summary>The chosen date for the text (formatted by the view); none while empty.</summary>
        public object TextValue => Value;

        public override bool IsEmpty => Value == null;
    }
}

namespace Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties
{
    public interface IKycProfileBooleanPropertyViewModel : IKycProfilePropertyViewModel
    {
        bool Value { get; set; }
    }

    public interface IKycProfileAgreementPropertyViewModel : IKycProfileBooleanPropertyViewModel
    {
        UIThreadCollection<IHyperlinkViewModel> Hyperlinks { get; }
    }

    /// <summary>A yes/no answer; unanswered until the user picks one.</summary>
    public class KycProfileBooleanPropertyViewModel : KycProfilePropertyViewModelBase, IKycProfileBooleanPropertyViewModel
    {
        private readonly Func<bool?> _get;
        private readonly Action<bool?> _set;

        public KycProfileBooleanPropertyViewModel(string title, Func<bool?> get, Action<bool?> set, Func<bool> isValidOnServer)
            : base(title, true, isValidOnServer)
        {
            _get = get;
            _set = set;
        }

        /// <summary>
        /// An unanswered question reads as false for the view, while IsEmpty still sees the
        /// underlying null.
        /// </summary>
        public bool Value
        {
            get => _get() == true;
            set
            {
                // The stored value is compared as a nullable, so a first pick of false on an
                // unanswered question is still a change: null differs from false, the false is
                // written and the question becomes answered.
                if (_get() == value)
                    return;
                _set(value);
                OnValueChanged();
            }
        }

        public override bool IsEmpty => _get() == null;
    }

    /// <summary>An agreement the user must accept: unaccepted counts as missing.</summary>
    public sealed class KycProfileAgreementPropertyViewModel : KycProfileBooleanPropertyViewModel, IKycProfileAgreementPropertyViewModel
    {
        /// <summary>
        /// Kept separately because the base class keeps its getter private.
        /// </summary>
        private readonly Func<bool?> _get;

        public KycProfileAgreementPropertyViewModel(string title, Func<bool?> get, Action<bool?> set, Func<bool> isValidOnServer)
            : base(title, get, set, isValidOnServer)
        {
            _get = get;
        }

        public UIThreadCollection<IHyperlinkViewModel> Hyperlinks { get; } = new UIThreadCollection<IHyperlinkViewModel>();

        /// <summary>
        /// Null and false both count as empty, so an explicit "no" fails Validate with the
        /// required-field message.
        /// </summary>
        public override bool IsEmpty => _get() != true;
    }
}

namespace Mobile.ViewModels.Kyc.Properties.Selectable
{
    public interface IKycProfileListPropertyViewModel : IKycProfilePropertyViewModel
    {
        TitleStyle TitleStyle { get; }
        IEnumerable Options { get; }
        IListOptionViewModel Selected { get; set; }
    }

    public interface IKycProfileListWithInfoPropertyViewModel : IKycProfileListPropertyViewModel
    {
        IMobileCommand ShowAdditionalInfoCommand { get; }
    }

    /// <summary>An answer picked from a list; the options carry the profile's values.</summary>
    public sealed class KycProfileListPropertyViewModel : KycProfilePropertyViewModelBase, IKycProfileListPropertyViewModel
    {
        /// <summary>
        /// Option values are compared with the profile value by object.Equals, so boxed values of
        /// the same type and content match.
        /// </summary>
        private readonly IReadOnlyList<IListOptionViewModelWithValue<object>> _options;
        private readonly Func<object> _get;
        private readonly Action<object> _set;

        public KycProfileListPropertyViewModel(string title, IReadOnlyList<IListOptionViewModelWithValue<object>> options, Func<object> get, Action<object> set,
            Func<bool> isValidOnServer)
            : base(title, true, isValidOnServer)
        {
            _options = options;
            _get = get;
            _set = set;
        }

        public TitleStyle TitleStyle => TitleStyle.DefaultStyle;

        public IEnumerable Options => _options;

        public IListOptionViewModel Selected
        {
            get
            {
                var value = _get();
                // Derived on every read: a profile value that matches no option leaves nothing
                // selected and the answer empty.
                return _options.FirstOrDefault(o => Equals(o.Value, value));
            }
            set
            {
                // Ignores null, values that are not value options, disabled options and a repeat
                // of the current value, so a chosen answer cannot be cleared through this setter.
                if (!(value is IListOptionViewModelWithValue<object> option) || option.IsDisabled || Equals(option.Value, _get()))
                    return;
                _set(option.Value);
                OnValueChanged();
                // OnValueChanged only raises "Value", which this class does not expose, so the
                // view needs this second notification for the selection.
                RaisePropertyChanged();
            }
        }

        public override bool IsEmpty => Selected == null;
    }
}
