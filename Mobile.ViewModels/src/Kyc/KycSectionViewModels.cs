/*
 * Groups answers into numbered, expandable sections of the activation form and derives each
 * section's state from its answers. An editable section runs its answers' checks when the user
 * continues and calls back only when nothing is missing. The final section adds an appropriateness
 * warning, the agreement and one upload view model per document type, and recomputes its state
 * whenever an upload view model reports a change. Each upload view model lists the documents the
 * repository already holds, then lets the user take or pick a file that is shown as uploading,
 * sent through the repository and marked by the result. Sections raise Expanded when opened so
 * their owner can react.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.ProfileManagement;
using Core.Binding.Core;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Kyc.Properties;
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;
using Mobile.ViewModels.Kyc.Sections.Final;

namespace Mobile.ViewModels.Kyc.Sections
{
    public enum SectionState
    {
        Draft,
        Completed,
        Error,
        Warning
    }

    public interface IKycProfileSectionViewModel : INotifyPropertyChanged
    {
        int Number { get; }
        string Title { get; }
        string ErrorMessage { get; }
        string WarningMessage { get; }
        SectionState State { get; }
        IMobileCommand ExpandCommand { get; }
        bool IsExpanded { get; set; }
    }

    public interface IEditableKycSectionViewModel : IKycProfileSectionViewModel
    {
        IEnumerable Properties { get; }
        IMobileCommand ContinueCommand { get; }
    }

    /// <summary>
    /// A numbered, expandable section of the activation form. Its state is Completed when every
    /// answer is given and none is marked invalid by the server, Warning when one is marked, and
    /// Error once a check found a missing answer.
    /// </summary>
    public abstract class KycSectionViewModelBase : NotifyPropertyChangedBase, IKycProfileSectionViewModel
    {
        private bool _isExpanded;
        private SectionState _state;
        private string _errorMessage;

        protected KycSectionViewModelBase(int number, string title)
        {
            Number = number;
            Title = title;
            // The command only toggles; the Expanded event fires from the setter, so opening by
            // code or by command notifies alike.
            ExpandCommand = new MobileCommand(() => IsExpanded = !IsExpanded);
        }

        /// <summary>
        /// Raised only when a section changes to expanded, never on collapse or on setting true
        /// again.
        /// </summary>
        public event Action<KycSectionViewModelBase> Expanded;

        public int Number { get; }

        public string Title { get; }

        public IMobileCommand ExpandCommand { get; }

        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                // SetProperty's result gates the event, so setting true on an open section does
                // not raise it twice.
                if (SetProperty(ref _isExpanded, value) && value)
                    Expanded?.Invoke(this);
            }
        }

        public SectionState State
        {
            get => _state;
            private set => SetProperty(ref _state, value);
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            protected set => SetProperty(ref _errorMessage, value);
        }

        /// <summary>
        /// One text for every section, whichever answer is marked.
        /// </summary>
        public string WarningMessage => MobileStrings.ActivateAccount_CheckThisAnswer;

        /// <summary>
        /// The answers whose checks and server verdicts feed this section's state.
        /// </summary>
        protected abstract IEnumerable<KycProfilePropertyViewModelBase> Answers { get; }

        /// <summary>
        /// Optional answers never block completion; an empty optional text answer still counts as
        /// complete.
        /// </summary>
        protected virtual bool IsComplete => Answers.All(a => !a.IsRequired || !a.IsEmpty);

        /// <summary>Shows the errors of every answer; true when nothing is missing.</summary>
        public virtual bool Validate()
        {
            // The answer's Validate comes before && valid, so every answer is checked and shows
            // its message even after one has failed; e.g. with three answers and the second
            // missing, all three are checked and the result is false. IsComplete is then added so
            // conditions of subclasses, such as uploads, count too.
            var isValid = Answers.Aggregate(true, (valid, answer) => answer.Validate() && valid) && IsComplete;
            ErrorMessage = isValid ? null : MobileStrings.ActivateAccount_SectionHasErrors;
            // A failed check pins the state to Error; otherwise UpdateState picks Warning,
            // Completed or Draft.
            UpdateState(!isValid);
            return isValid;
        }

        /// <summary>
        /// A call without arguments never yields Error, so it replaces an Error state left by
        /// Validate, while ErrorMessage keeps what Validate set.
        /// </summary>
        public void UpdateState(bool hasErrors = false)
        {
            // Warning is tested before completeness: a section with every answer given but one
            // marked invalid shows Warning, not Completed.
            State = hasErrors ? SectionState.Error
                : Answers.Any(a => a.IsMarkedInvalid) ? SectionState.Warning
                : IsComplete ? SectionState.Completed
                : SectionState.Draft;
        }
    }

    public sealed class EditableKycSectionViewModel : KycSectionViewModelBase, IEditableKycSectionViewModel
    {
        private readonly IReadOnlyList<KycProfilePropertyViewModelBase> _properties;

        /// <param name="onContinue">Runs when the user continues and every answer of the section is given.</param>
        public EditableKycSectionViewModel(int number, string title, IReadOnlyList<KycProfilePropertyViewModelBase> properties, Action<EditableKycSectionViewModel> onContinue)
            : base(number, title)
        {
            _properties = properties;
            // Validate runs first, so continuing with gaps shows every missing answer and leaves
            // the section open.
            ContinueCommand = new MobileCommand(() =>
            {
                // A server warning alone does not block onContinue, since an answer's Validate
                // returns true for warnings.
                if (Validate())
                    onContinue(this);
            });
            // Sets the first state from the profile's current answers, so a section already filled
            // in starts as Completed or Warning, never as Error.
            UpdateState();
        }

        public IEnumerable Properties => _properties;

        public IMobileCommand ContinueCommand { get; }

        /// <summary>
        /// The same list the view shows, so every shown answer takes part in the checks.
        /// </summary>
        protected override IEnumerable<KycProfilePropertyViewModelBase> Answers => _properties;
    }
}

namespace Mobile.ViewModels.Kyc.Sections.Final
{
    using Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload;

    public enum KycProfileDocumentState
    {
        Uploading,
        Uploaded,
        Error
    }

    public interface IKycProfileSingleDocumentViewModel : INotifyPropertyChanged
    {
        string Name { get; }
        KycProfileDocumentState State { get; }
    }

    public interface IFinalSectionViewModel : IKycProfileSectionViewModel
    {
        bool IsWarningMessageInvisible { get; }
        string WarningMessageContentText { get; }
        string WarningMessageDeclarationText { get; }
        IMobileCommand AcceptWarningCommand { get; }
        IMobileCommand DeclineWarningCommand { get; }
        IEnumerable Properties { get; }
    }

    public sealed class KycProfileSingleDocumentViewModel : NotifyPropertyChangedBase, IKycProfileSingleDocumentViewModel
    {
        private KycProfileDocumentState _state;

        /// <summary>
        /// The state is given here because documents already in the profile arrive as uploaded or
        /// rejected, while new ones start as uploading.
        /// </summary>
        public KycProfileSingleDocumentViewModel(string name, KycProfileDocumentState state)
        {
            Name = name;
            _state = state;
        }

        public string Name { get; }

        public KycProfileDocumentState State
        {
            get => _state;
            set => SetProperty(ref _state, value);
        }
    }

    /// <summary>
    /// The last section: the user agreement and the documents to upload. When the appropriateness
    /// test was not passed a warning comes first: accepting it shows the section's content,
    /// declining runs the given action (leaves the activation).
    /// </summary>
    public sealed class FinalSectionViewModel : KycSectionViewModelBase, IFinalSectionViewModel
    {
        private readonly KycProfileAgreementPropertyViewModel _agreement;
        private readonly IReadOnlyList<KycProfileDocumentUploadViewModel> _documents;
        private bool _isWarningMessageInvisible;

        public FinalSectionViewModel(int number, KycProfileAgreementPropertyViewModel agreement, IReadOnlyList<KycProfileDocumentUploadViewModel> documents,
            bool isWarningNeeded, Action decline)
            : base(number, MobileStrings.ActivateAccount_FinalSection)
        {
            _agreement = agreement;
            _documents = documents;
            // When no warning is needed the content is visible from the start and both warning
            // commands stay unavailable.
            _isWarningMessageInvisible = !isWarningNeeded;
            // The agreement comes first, then the upload view models in the given order, all bound
            // as one list.
            Properties = new object[] { agreement }.Concat(documents).ToList();
            // Both warning commands can run only while the warning shows; accepting hides it, and
            // the setter then refreshes both commands' availability.
            AcceptWarningCommand = new MobileCommand(() => IsWarningMessageInvisible = true, () => !IsWarningMessageInvisible);
            // Declining does not hide the warning; what follows is up to the decline action.
            DeclineWarningCommand = new MobileCommand(decline, () => !IsWarningMessageInvisible);
            foreach (var document in documents)
                document.PropertyChanged += (s, e) => UpdateState();
            // Sets the first state from the agreement, the documents already uploaded and whether
            // the warning shows.
            UpdateState();
        }

        public bool IsWarningMessageInvisible
        {
            get => _isWarningMessageInvisible;
            private set
            {
                // Availability is only refreshed on an actual change of visibility.
                if (!SetProperty(ref _isWarningMessageInvisible, value))
                    return;
                ((MobileCommand)AcceptWarningCommand).RaiseCanExecuteChanged();
                ((MobileCommand)DeclineWarningCommand).RaiseCanExecuteChanged();
            }
        }

        public string WarningMessageContentText => MobileStrings.ActivateAccount_AppropriatenessWarning;

        public string WarningMessageDeclarationText => MobileStrings.ActivateAccount_AppropriatenessDeclaration;

        public IMobileCommand AcceptWarningCommand { get; }

        public IMobileCommand DeclineWarningCommand { get; }

        public IEnumerable Properties { get; }

        /// <summary>
        /// Only the agreement is an answer; documents count through IsComplete and their own
        /// Validate, so they never make the section Warning.
        /// </summary>
        protected override IEnumerable<KycProfilePropertyViewModelBase> Answers => new[] { _agreement };

        /// <summary>
        /// While the warning shows the section is never complete, whatever is filled in; each
        /// document type needs at least one uploaded document.
        /// </summary>
        protected override bool IsComplete => IsWarningMessageInvisible && !_agreement.IsEmpty && _documents.All(d => d.HasUploadedDocument);

        /// <summary>
        /// Documents are marked as checked before the base check, so their missing-upload errors
        /// show on every Validate call, also when the agreement is missing.
        /// </summary>
        public override bool Validate()
        {
            foreach (var document in _documents)
                document.Validate();
            return base.Validate();
        }
    }
}

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    public interface IKycProfileDocumentUploadFormViewModel : INotifyPropertyChanged
    {
        IMobileCommand TakeDocumentCommand { get; }
        IMobileCommand PickDocumentCommand { get; }
        IEnumerable Documents { get; }
    }

    public interface IKycProfileDocumentUploadViewModel : INotifyPropertyChanged
    {
        bool HasErrors { get; }
        IKycProfileDocumentUploadFormViewModel UploadFormViewModel { get; }
        string Title { get; }
        IMobileCommand TitleInfoCommand { get; }
        string Description { get; }
    }

    /// <summary>A file the user chose for upload: its name and bytes.</summary>
    public sealed class KycDocumentFile
    {
        public KycDocumentFile(string name, byte[] content)
        {
            Name = name;
            Content = content;
        }

        public string Name { get; }
        public byte[] Content { get; }
    }

    /// <summary>
    /// The documents of one type: the ones the profile already has, and new ones the user takes
    /// with the camera or picks from the gallery, each uploaded at once. Errors show when the
    /// section is checked without an uploaded document or when an upload failed.
    /// </summary>
    public sealed class KycProfileDocumentUploadViewModel : NotifyPropertyChangedBase, IKycProfileDocumentUploadViewModel, IKycProfileDocumentUploadFormViewModel
    {
        /// <summary>
        /// Used both to pick this type's existing documents and as the type sent with each new
        /// upload.
        /// </summary>
        private readonly DocumentType _type;
        private readonly IKycProfileRepository _repository;
        private readonly Func<bool, Task<KycDocumentFile>> _chooseDocument;
        /// <summary>
        /// Existing and newly chosen documents in the order added; a failed upload stays in the
        /// list in the Error state.
        /// </summary>
        private readonly UIThreadCollection<IKycProfileSingleDocumentViewModel> _documents = new UIThreadCollection<IKycProfileSingleDocumentViewModel>();
        /// <summary>
        /// Set by Validate and never cleared; before that, a type with no uploaded document shows
        /// no error.
        /// </summary>
        private bool _isChecked;

        /// <param name="chooseDocument">Asks the user for a file: from the camera when true, else from the gallery; null when cancelled.</param>
        public KycProfileDocumentUploadViewModel(DocumentType type, string title, string description, IKycProfileRepository repository,
            Func<bool, Task<KycDocumentFile>> chooseDocument)
        {
            _type = type;
            Title = title;
            Description = description;
            _repository = repository;
            _chooseDocument = chooseDocument;
            // Existing documents of this type start as Uploaded or Error by the repository's
            // IsValid flag; documents of other types are skipped.
            foreach (var document in repository.Documents.Where(d => d.Type == type))
                _documents.Add(new KycProfileSingleDocumentViewModel(document.Name, document.IsValid ? KycProfileDocumentState.Uploaded : KycProfileDocumentState.Error));
            // The task is discarded, so the command returns at once and does not wait for the
            // user's choice or the upload.
            TakeDocumentCommand = new MobileCommand(() => _ = ChooseAndUpload(true));
            PickDocumentCommand = new MobileCommand(() => _ = ChooseAndUpload(false));
            // Its can-execute always returns false, so it can never run.
            TitleInfoCommand = new MobileCommand(() => { }, () => false);
        }

        public string Title { get; }

        public string Description { get; }

        public IMobileCommand TitleInfoCommand { get; }

        public IMobileCommand TakeDocumentCommand { get; }

        public IMobileCommand PickDocumentCommand { get; }

        public IEnumerable Documents => _documents;

        /// <summary>
        /// The same object serves as its own upload form, sharing the documents and commands.
        /// </summary>
        public IKycProfileDocumentUploadFormViewModel UploadFormViewModel => this;

        /// <summary>
        /// One uploaded document is enough, even next to failed ones.
        /// </summary>
        public bool HasUploadedDocument => _documents.Any(d => d.State == KycProfileDocumentState.Uploaded);

        /// <summary>
        /// Any failed document is an error even when another is uploaded: one Uploaded and one
        /// Error gives HasErrors true and HasUploadedDocument true, so the section can still
        /// complete while an error shows.
        /// </summary>
        public bool HasErrors => _documents.Any(d => d.State == KycProfileDocumentState.Error) || (_isChecked && !HasUploadedDocument);

        public void Validate()
        {
            _isChecked = true;
            // Only HasErrors depends on _isChecked, so it is the only property raised.
            RaisePropertyChanged(nameof(HasErrors));
        }

        private async Task ChooseAndUpload(bool fromCamera)
        {
            // A cancelled choice returns null and adds nothing.
            var file = await _chooseDocument(fromCamera);
            if (file == null)
                return;

            var document = new KycProfileSingleDocumentViewModel(file.Name, KycProfileDocumentState.Uploading);
            // Added before the upload so the user sees it as uploading; its later state change is
            // notified by the document itself.
            _documents.Add(document);
            // Passes PublicCancellationToken.None, so nothing here cancels the upload.
            var result = await _repository.SubmitDocument(file.Name, _type, file.Content, PublicCancellationToken.None);
            // Any unsuccessful result marks the entry Error; it stays in the list and keeps
            // HasErrors true.
            document.State = result.Succeed ? KycProfileDocumentState.Uploaded : KycProfileDocumentState.Error;
            // These notifications reach the final section's handler, which recomputes its state,
            // e.g. from Draft to Completed after the first successful upload of the last type
            // still missing, when the agreement is accepted and the warning is dismissed.
            RaisePropertyChanged(nameof(HasErrors));
            RaisePropertyChanged(nameof(HasUploadedDocument));
        }
    }
}
