/*
 * Persists a nullable time for when the review dialog was last shown, plus a list of store
 * redirect dates that callers add through AddRedirectDate.
 */
using System;
using System.Collections.Generic;

namespace Common.Domain.PromptReview
{
    public interface IPromptReviewPersistenceService
    {
        DateTime? LastPromptReviewDialogShown { get; set; }
        IList<DateTime> RedirectToStoreDates { get; }

        void AddRedirectDate(DateTime date);
    }
}
