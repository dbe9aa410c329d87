using System;
using Common.Domain.PromptReview;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Dialogs.PromptReview
{
    public interface IPromptReviewViewModel : IDialogViewModel
    {
        string Description { get; }
        IMobileCommand SubmitCommand { get; }
        IMobileCommand CancelCommand { get; }
    }

    /// <summary>
    /// Asks for a store review. Showing it is recorded; Yes records the redirect and opens the store
    /// page; either answer closes the dialog.
    /// </summary>
    public sealed class PromptReviewViewModel : NotifyPropertyChangedBase, IPromptReviewViewModel
    {
        public PromptReviewViewModel(string description, string storeUrl, IPromptReviewPersistenceService persistenceService,
            IBrowserService browserService, INavigationService navigationService)
        {
            Description = description;
            persistenceService.LastPromptReviewDialogShown = DateTime.UtcNow;
            SubmitCommand = new MobileCommand(() =>
            {
                persistenceService.AddRedirectDate(DateTime.UtcNow);
                navigationService.GoBack();
                browserService.OpenExternalBrowser(storeUrl);
            });
            CancelCommand = new MobileCommand(navigationService.GoBack);
        }

        public string AnalyticScreenId => "PromptReview";
        public string Description { get; }
        public IMobileCommand SubmitCommand { get; }
        public IMobileCommand CancelCommand { get; }
    }
}
