/*
 * Keeps a list of applied colours, newest first and at most five, and opens the standard colour
 * picker page through navigation. The page is given this service, the owner and the starting
 * colour. With the service it can call Apply, which records the colour and sets it on the owner.
 */
using System.Collections.Generic;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Dialogs.ColorPicker;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.ViewModels.Dialogs
{
    /// <summary>
    /// Opens the standard colour picker for an owner and keeps the recently applied colours (newest first, five at most).
    /// </summary>
    public sealed class DroidColorSelectionService : IColorSelectionService
    {
        private const int MaxRecentColors = 5;
        private readonly INavigationService _navigationService;
        private readonly List<Argb> _recentColors = new();

        public DroidColorSelectionService(INavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public IReadOnlyList<Argb> RecentColors => _recentColors;

        public void ShowColorPalette(IColorOwner owner, Argb argb) =>
            _navigationService.Navigate(new DroidStandardColorPickerPageViewModel(this, owner, argb, _navigationService));

        internal void Apply(IColorOwner owner, Argb argb)
        {
            // Removing first keeps each colour in the list only once: reapplying a listed colour
            // moves it to the front rather than duplicating it. Remove does nothing when the
            // colour is absent.
            _recentColors.Remove(argb);
            _recentColors.Insert(0, argb);
            // Example: with five colours listed, a new colour goes to index 0 and the one pushed
            // to index 5 is dropped, leaving five.
            if (_recentColors.Count > MaxRecentColors)
                _recentColors.RemoveAt(MaxRecentColors);
            owner.SetColorThreadSafe(argb);
        }
    }
}
