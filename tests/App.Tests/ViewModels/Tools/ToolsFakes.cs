/*
 * A test double shared by the tools tests; each service call is appended to a public list or
 * counter that the tests read back.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;

namespace App.Tests.ViewModels.Tools
{
    /// <summary>Records the screens navigated to and the texts copied or shared.</summary>
    public sealed class RecordingServices : INavigationService, ICopyTextToClipboardService, IShareTextService
    {
        /// <summary>
        /// Every view model passed to Navigate, in call order.
        /// </summary>
        public readonly List<object> Navigated = new List<object>();
        public readonly List<string> Copied = new List<string>();
        public readonly List<string> Shared = new List<string>();
        /// <summary>
        /// The number of GoBack calls so far.
        /// </summary>
        public int BackCount;

        public void Navigate(object viewModel) => Navigated.Add(viewModel);

        public void GoBack() => BackCount++;

        public void CopyToClipboard(string text) => Copied.Add(text);

        public void Share(string text) => Shared.Add(text);
    }
}
