/*
 * Greets a logged-in user who has no accounts yet. It shows an identifier for that user and offers
 * commands that navigate to a new demo or live account screen.
 */
using System;
using Common.Domain.Connection;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.CreateAccount.Demo;
using Mobile.ViewModels.CreateAccount.Live;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.CreateAccount.Elronex
{
    /// <summary>
    /// Shown to a hub user without (unexpired) accounts: the user's id and the way to open a demo or
    /// a live account.
    /// </summary>
    public sealed class ElronexCreateAccountViewModel : NotifyPropertyChangedBase, INavigatableViewModel
    {
        public ElronexCreateAccountViewModel(ICIdLoggedInUserService loggedInUserService, INavigationService navigationService,
            Func<CreateDemoAccountViewModel> demoFactory, Func<CreateLiveAccountViewModel> liveFactory)
        {
            var user = loggedInUserService.LoggedInUser;
            // Empty when no user is logged in. Otherwise it shows the email, or the numeric user
            // id when the email is null or empty.
            IdString = user == null ? string.Empty : string.IsNullOrEmpty(user.Email) ? user.UserId.ToString() : user.Email;
            // The factory runs on each execution, so every tap navigates to a freshly built screen
            // model rather than a reused one.
            DemoAccountPageCommand = new MobileCommand(() => navigationService.Navigate(demoFactory()));
            LiveAccountPageCommand = new MobileCommand(() => navigationService.Navigate(liveFactory()));
        }

        public string AnalyticScreenId => "ElronexCreateAccount";
        public string IdString { get; }
        public IMobileCommand DemoAccountPageCommand { get; }
        public IMobileCommand LiveAccountPageCommand { get; }
    }
}
