/*
 * Builds the KYC activation screen once the profile repository is ready. The screen has three
 * sections: details from a fixed property list, a questionnaire found by reflection over the
 * domain types, and a final section with the agreement and document uploads. Only one section is
 * open at a time. The Continue/Activate command acts on whichever section is open. Each save, and
 * activation, is a promise turned into a task by Run, which keeps the command disabled while the
 * request is waiting. After a successful save, the next section after the saved one that is not
 * completed is opened, or the final section if there is none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.Connection.Promises;
using Common.Domain.Kyc;
using Common.Domain.ProfileManagement;
using Common.Domain.ProfileManagement.EnumWrappers;
using Common.Domain.Promises;
using Common.Domain.Repositories.Countries;
using Common.Domain.ValueSources;
using Core.Binding.Core;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Kyc.Properties;
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;
using Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;
using Mobile.ViewModels.Kyc.Properties.Selectable;
using Mobile.ViewModels.Kyc.Sections;
using Mobile.ViewModels.Kyc.Sections.Final;
using Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Kyc
{
    /// <summary>
    /// Account activation over the user's KYC profile: personal details, the questionnaire and a
    /// final section with the agreement and documents. Continue checks the open section, saves the
    /// profile and opens the next unfinished section; on the final section it activates the
    /// account and leaves the screen. The sections are built once the profile is loaded.
    /// </summary>
    public sealed class ActivateAccountViewModel : NotifyPropertyChangedBase, INavigatableViewModel
    {
        /// <summary>
        /// Searched by reflection for the questionnaire's answer wrapper classes and for the
        /// extension methods that give answer texts.
        /// </summary>
        private static readonly Assembly DomainAssembly = typeof(IKycProfile).Assembly;

        private readonly IKycProfileRepository _repository;
        private readonly ICountryRepository _countries;
        /// <summary>
        /// Read once in Initialize. Only the value false, not null, passes true to the final
        /// section.
        /// </summary>
        private readonly IValueSource<bool?> _appropriatenessPassed;
        private readonly INavigationService _navigationService;
        private readonly Func<bool, Task<KycDocumentFile>> _chooseDocument;
        private EditableKycSectionViewModel _detailsSection;
        private EditableKycSectionViewModel _questionnaireSection;
        private FinalSectionViewModel _finalSection;
        /// <summary>
        /// True while a Save or ActivateAccount request is waiting. It keeps the command disabled.
        /// </summary>
        private bool _isBusy;

        public ActivateAccountViewModel(IKycProfileRepository repository, ICountryRepository countries,
            IKycProfileManagementAppropriatenessPassValueSource appropriatenessPassed, INavigationService navigationService,
            Func<bool, Task<KycDocumentFile>> chooseDocument)
        {
            _repository = repository;
            _countries = countries;
            _appropriatenessPassed = appropriatenessPassed;
            _navigationService = navigationService;
            _chooseDocument = chooseDocument;
            // The task is discarded. The command becomes enabled only after the sections exist and
            // while no request is running.
            ContinueOrActivateCommand = new MobileCommand(() => _ = ContinueOrActivate(), () => IsInitialized && !_isBusy);
            // Subscribing first and then calling Initialize covers both cases. If the repository
            // is already ready, the sections are built now; otherwise they are built when it
            // becomes ready.
            _repository.IsReadyChanged += Initialize;
            Initialize();
        }

        public string AnalyticScreenId => "ActivateAccount";

        public string TitleText => MobileStrings.ActivateAccount_Title;

        public IEditableKycSectionViewModel DetailsSectionViewModel => _detailsSection;

        public IEditableKycSectionViewModel QuestionnaireSectionViewModel => _questionnaireSection;

        public IFinalSectionViewModel FinalSectionViewModel => _finalSection;

        /// <summary>
        /// Details are assigned first in Initialize and never cleared, so a non-null details
        /// section marks a finished build.
        /// </summary>
        public bool IsInitialized => _detailsSection != null;

        public bool IsFinalSection => _finalSection?.IsExpanded == true;

        public IMobileCommand ContinueOrActivateCommand { get; }

        public string ContinueOrActivateCommandText => IsFinalSection ? MobileStrings.ActivateAccount_Activate : MobileStrings.Form_Continue;

        /// <summary>
        /// A new array on every access. The order, details then questionnaire then final, decides
        /// which section counts as first and as next.
        /// </summary>
        private IEnumerable<KycSectionViewModelBase> Sections => new KycSectionViewModelBase[] { _detailsSection, _questionnaireSection, _finalSection };

        private void Initialize()
        {
            // The guard makes Initialize safe to call from both the constructor and the event.
            // Only the first call made while the repository is ready builds the sections.
            if (IsInitialized || !_repository.IsReady)
                return;

            // Unsubscribing stops later readiness changes from building the sections again.
            _repository.IsReadyChanged -= Initialize;
            var profile = _repository.KycProfile;
            var validity = _repository.KycProfileValidityInformation;

            // One property per value of KycDetailsSectionsProperty, in enum order. A value without
            // a case in CreateDetailsProperty throws here.
            _detailsSection = new EditableKycSectionViewModel(1, MobileStrings.ActivateAccount_DetailsSection,
                Enum.GetValues(typeof(KycDetailsSectionsProperty)).Cast<KycDetailsSectionsProperty>().Select(p => CreateDetailsProperty(p, profile, validity)).ToList(),
                section => _ = SaveAndContinue(section));
            // Each questionnaire enum value's name is looked up as a property of IKycProfile with
            // the same name.
            _questionnaireSection = new EditableKycSectionViewModel(2, MobileStrings.ActivateAccount_QuestionnaireSection,
                Enum.GetValues(typeof(KycQuestionnaireSectionProperty)).Cast<KycQuestionnaireSectionProperty>()
                    .Select(p => CreateQuestionnaireProperty(p.ToString(), profile, validity)).ToList(),
                section => _ = SaveAndContinue(section));
            // The agreement setter stores v == true, so a null answer is saved as false.
            _finalSection = new FinalSectionViewModel(3,
                new KycProfileAgreementPropertyViewModel(MobileStrings.ActivateAccount_UserAgreement, () => profile.UserAgreement, v => profile.UserAgreement = v == true,
                    () => validity.UserAgreementValid),
                new[]
                {
                    CreateDocumentUpload(DocumentType.Id, MobileStrings.ActivateAccount_IdDocument, MobileStrings.ActivateAccount_IdDocumentDescription),
                    CreateDocumentUpload(DocumentType.Address, MobileStrings.ActivateAccount_AddressDocument, MobileStrings.ActivateAccount_AddressDocumentDescription),
                },
                _appropriatenessPassed.Value == false, _navigationService.GoBack);

            // Every section reports expansion to OnSectionExpanded. The first section that is not
            // completed is then opened, or the final section when all are completed.
            foreach (var section in Sections)
                section.Expanded += OnSectionExpanded;
            (Sections.FirstOrDefault(s => s.State != SectionState.Completed) ?? _finalSection).IsExpanded = true;

            // The sections are created after the constructor, so bindings are told about them and
            // the command is re-evaluated.
            RaisePropertyChanged(nameof(DetailsSectionViewModel));
            RaisePropertyChanged(nameof(QuestionnaireSectionViewModel));
            RaisePropertyChanged(nameof(FinalSectionViewModel));
            RaisePropertyChanged(nameof(IsInitialized));
            ((MobileCommand)ContinueOrActivateCommand).RaiseCanExecuteChanged();
        }

        /// <summary>One section is open at a time.</summary>
        private void OnSectionExpanded(KycSectionViewModelBase expanded)
        {
            foreach (var section in Sections.Where(s => s != expanded))
                section.IsExpanded = false;
            RaisePropertyChanged(nameof(IsFinalSection));
            RaisePropertyChanged(nameof(ContinueOrActivateCommandText));
        }

        private async Task ContinueOrActivate()
        {
            // An open editable section hands over to its own continue command. Only the open final
            // section, once Validate passes, goes on to save and activate.
            var open = Sections.FirstOrDefault(s => s.IsExpanded);
            if (open is EditableKycSectionViewModel editable)
            {
                editable.ContinueCommand.Execute();
                return;
            }

            if (open != _finalSection || !_finalSection.Validate())
                return;

            // Activation is requested only after the save succeeds. The screen closes only if both
            // succeed.
            if (await Run(_repository.Save()) && await Run(_repository.ActivateAccount()))
                _navigationService.GoBack();
        }

        private async Task SaveAndContinue(EditableKycSectionViewModel section)
        {
            // A failed save keeps the current section open.
            if (!await Run(_repository.Save()))
                return;

            // The section's state is refreshed first, so it counts as completed or not before the
            // next section is chosen.
            section.UpdateState();
            // Only sections after the saved one are searched. For example, saving details while
            // the questionnaire is already completed opens the final section.
            var next = Sections.SkipWhile(s => s != section).Skip(1).FirstOrDefault(s => s.State != SectionState.Completed) ?? _finalSection;
            next.IsExpanded = true;
        }

        /// <summary>Waits for a server request of the profile, keeping the command disabled meanwhile; a failure shows on the open section.</summary>
        private async Task<bool> Run(IPromise<ServerResult> promise)
        {
            SetBusy(true);
            // Turns the promise's events into a task. TrySetResult makes only the first of
            // Completed or Cancelled count, and a cancellation becomes null, which is treated as a
            // failure.
            var completion = new TaskCompletionSource<ServerResult>();
            promise.Completed += r => completion.TrySetResult(r);
            promise.Cancelled += () => completion.TrySetResult(null);
            var result = await completion.Task;
            SetBusy(false);

            // A null result or Succeed being false both count as failure.
            var succeeded = result?.Succeed == true;
            var open = Sections.FirstOrDefault(s => s.IsExpanded);
            if (!succeeded && open != null)
                open.UpdateState(true);
            return succeeded;
        }

        private void SetBusy(bool isBusy)
        {
            _isBusy = isBusy;
            ((MobileCommand)ContinueOrActivateCommand).RaiseCanExecuteChanged();
        }

        private KycProfileDocumentUploadViewModel CreateDocumentUpload(DocumentType type, string title, string description) =>
            new KycProfileDocumentUploadViewModel(type, title, description, _repository, _chooseDocument);

        private KycProfilePropertyViewModelBase CreateDetailsProperty(KycDetailsSectionsProperty property, IKycProfile profile, IKycProfileValidityInformation validity)
        {
            switch (property)
            {
                case KycDetailsSectionsProperty.FirstName:
                    return new KycProfileStringPropertyViewModel("First name", StringPropertyKind.Name, () => profile.FirstName, v => profile.FirstName = v, () => validity.FirstNameValid);
                case KycDetailsSectionsProperty.LastName:
                    return new KycProfileStringPropertyViewModel("Last name", StringPropertyKind.Name, () => profile.Surname, v => profile.Surname = v, () => validity.SurnameValid);
                case KycDetailsSectionsProperty.DateOfBirth:
                    return new KycProfileDatePropertyViewModel("Date of birth", DateTime.Today.AddYears(-18), () => profile.DateOfBirth, v => profile.DateOfBirth = v,
                        () => validity.DateOfBirthValid);
                case KycDetailsSectionsProperty.Country:
                    // Options are sorted by name, and each option's value is the country object.
                    // The getter maps the profile's country to the repository item with the same
                    // Id, giving null when it is unset or not found.
                    return new KycProfileListPropertyViewModel("Country",
                        _countries.Items.OrderBy(c => c.Name).Select(c => (IListOptionViewModelWithValue<object>)new ListOptionViewModelWithValue<object>(c, c.Name)).ToList(),
                        () => profile.Country == null ? null : _countries.Items.FirstOrDefault(c => c.Id == profile.Country.Id),
                        v => profile.Country = (ICountry)v, () => validity.CountryValid);
                case KycDetailsSectionsProperty.Phone:
                    return new KycProfileStringPropertyViewModel("Phone", StringPropertyKind.Numeric, () => profile.Phone, v => profile.Phone = v, () => validity.PhoneValid);
                case KycDetailsSectionsProperty.StreetAddress:
                    return new KycProfileStringPropertyViewModel("Street address", StringPropertyKind.Regular, () => profile.StreetAddress, v => profile.StreetAddress = v,
                        () => validity.StreetAddressValid);
                case KycDetailsSectionsProperty.City:
                    return new KycProfileStringPropertyViewModel("City", StringPropertyKind.Regular, () => profile.City, v => profile.City = v, () => validity.CityValid);
                case KycDetailsSectionsProperty.Zip:
                    return new KycProfileStringPropertyViewModel("Zip", StringPropertyKind.Regular, () => profile.Zip, v => profile.Zip = v, () => validity.ZipValid);
                // Every value of KycDetailsSectionsProperty needs a case here.
                default:
                    throw new ArgumentOutOfRangeException(nameof(property), property, null);
            }
        }

        /// <summary>
        /// A questionnaire answer is the profile property of the same name: a yes/no question for a
        /// bool, else a list of the answers the domain defines (the enum's values, or the static
        /// answers of the question's wrapper class, the blank one left out).
        /// </summary>
        public static KycProfilePropertyViewModelBase CreateQuestionnaireProperty(string name, IKycProfile profile, IKycProfileValidityInformation validity)
        {
            // A questionnaire name with no matching IKycProfile property throws.
            var property = typeof(IKycProfile).GetProperty(name) ?? throw new ArgumentOutOfRangeException(nameof(name), name, null);
            // Tries name + "Valid" first, then the name with "Question" removed. For example,
            // "AbcQuestion" tries "AbcQuestionValid" and then "AbcValid".
            var validityProperty = typeof(IKycProfileValidityInformation).GetProperty(name + "Valid")
                                   ?? typeof(IKycProfileValidityInformation).GetProperty(name.Replace("Question", string.Empty) + "Valid");
            // When neither validity property exists, isValid is null.
            Func<bool> isValid = validityProperty == null ? null : () => (bool)validityProperty.GetValue(validity);
            // For example, "AbcDefQuestion" gives the title "Abc def".
            var title = SplitWords(name.Replace("Question", string.Empty));

            // A bool? property becomes a yes/no question. Any other type becomes a list of
            // answers.
            if (property.PropertyType == typeof(bool?))
                return new KycProfileBooleanPropertyViewModel(title, () => (bool?)property.GetValue(profile), v => property.SetValue(profile, v), isValid);

            // Answers whose text is null are left out of the options.
            var options = GetAnswers(property.PropertyType)
                .Select(a => (Answer: a, Text: AnswerText(a)))
                .Where(a => a.Text != null)
                .Select(a => (IListOptionViewModelWithValue<object>)new ListOptionViewModelWithValue<object>(a.Answer, a.Text))
                .ToList();
            return new KycProfileListPropertyViewModel(title, options, () => property.GetValue(profile), v => property.SetValue(profile, v), isValid);
        }

        private static IEnumerable<object> GetAnswers(Type answerType)
        {
            // Only a nullable enum type takes this path and offers all of its values.
            var enumType = Nullable.GetUnderlyingType(answerType);
            if (enumType != null && enumType.IsEnum)
                return Enum.GetValues(enumType).Cast<object>();

            // The first concrete class in the domain assembly that implements the answer type
            // supplies the answers: its public static fields of that type, minus the blank one.
            // First throws when no such class exists.
            var wrapperType = DomainAssembly.GetTypes().First(t => t.IsClass && !t.IsAbstract && answerType.IsAssignableFrom(t));
            return wrapperType.GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => answerType.IsAssignableFrom(f.FieldType))
                .Select(f => f.GetValue(null))
                .Where(a => !((IIsBlankProvider)a).IsBlank);
        }

        /// <summary>
        /// The domain's text of an answer (its enum's ToText/ToLocalizedString extension), else the
        /// value's name; null for a value the domain has no text for (not offered as an answer).
        /// </summary>
        private static string AnswerText(object answer)
        {
            // A non-enum answer with a Value property is unwrapped to that value. If the value is
            // null, the answer's own ToString is used.
            var value = answer.GetType().GetProperty("Value") is PropertyInfo valueProperty && !answer.GetType().IsEnum ? valueProperty.GetValue(answer) : answer;
            if (value == null)
                return answer.ToString();

            // Abstract and sealed together is how static classes appear through reflection. The
            // method must take exactly one parameter of the value's type.
            var text = DomainAssembly.GetTypes()
                .Where(t => t.IsAbstract && t.IsSealed && t.Namespace == "Common.Domain.ProfileManagement.EnumExtensions")
                .SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Static))
                .FirstOrDefault(m => (m.Name == "ToText" || m.Name == "ToLocalizedString") && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == value.GetType());
            // With no text method, the value's name is split into words.
            if (text == null)
                return SplitWords(value.ToString());
            try
            {
                // DoNotWrapExceptions lets an ArgumentOutOfRangeException from the extension
                // arrive as itself, so the catch below can drop that answer.
                return (string)text.Invoke(null, BindingFlags.DoNotWrapExceptions, null, new[] { value }, null);
            }
            catch (ArgumentOutOfRangeException)
            {
                return null;
            }
        }

        /// <summary>
        /// Puts a space before an upper-case letter that follows a non-upper-case one and
        /// lower-cases that letter. For example, "DateOfBirth" gives "Date of birth" and "AbcDEF"
        /// gives "Abc dEF".
        /// </summary>
        private static string SplitWords(string name) =>
            string.Concat(name.Select((c, i) => i > 0 && char.IsUpper(c) && !char.IsUpper(name[i - 1]) ? " " + char.ToLowerInvariant(c) : c.ToString()));
    }
}
