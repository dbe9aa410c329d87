using System;
using System.Collections.Generic;
using Common.Domain.Persistence;
using Core.Container.Attributes;
using Core.Mapper.Configuration;

namespace Common.Domain.PromptReview
{
    /// <summary>The review prompt's state in the app's persisted state: when the dialog was last shown and each redirect to the store.</summary>
    public class PromptReviewMemento : IRootMemento
    {
        public DateTime? LastPromptReviewDialogShown { get; set; }

        public List<DateTime> RedirectToStoreDates { get; set; } = new List<DateTime>();
    }

    /// <summary>Stores the review prompt's state with the app's state (MobileDomainMapModule), so that it is kept across starts.</summary>
    public class PromptReviewMementoMap : ClassMap<PromptReviewMemento>
    {
        public PromptReviewMementoMap()
        {
            Map(nameof(PromptReviewMemento.LastPromptReviewDialogShown), m => m.LastPromptReviewDialogShown, (m, value) => m.LastPromptReviewDialogShown = value);
            Map(nameof(PromptReviewMemento.RedirectToStoreDates), m => m.RedirectToStoreDates, (m, value) => m.RedirectToStoreDates = value);
        }
    }

    /// <summary>Keeps the review prompt's state in its root memento and saves the app's state on each change.</summary>
    [Export(InstanceKind.Singleton, typeof(IPromptReviewPersistenceService))]
    public sealed class PromptReviewPersistenceService : IPromptReviewPersistenceService
    {
        private readonly IPersistenceService _persistenceService;

        public PromptReviewPersistenceService(IPersistenceService persistenceService)
        {
            _persistenceService = persistenceService;
        }

        private PromptReviewMemento Memento => _persistenceService.GetMementoBy<PromptReviewMemento>();

        public DateTime? LastPromptReviewDialogShown
        {
            get => Memento.LastPromptReviewDialogShown;
            set
            {
                Memento.LastPromptReviewDialogShown = value;
                _ = _persistenceService.SaveAsync();
            }
        }

        public IList<DateTime> RedirectToStoreDates => Memento.RedirectToStoreDates.AsReadOnly();

        public void AddRedirectDate(DateTime date)
        {
            Memento.RedirectToStoreDates.Add(date);
            _ = _persistenceService.SaveAsync();
        }
    }
}
