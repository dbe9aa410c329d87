/*
 * Builds the main menu's rows. A plain row wraps an action in a command and carries a fixed icon
 * and a danger flag; it never has an accent or an extra icon. The settings row always shows the
 * settings icon and exposes a culture name that it re-raises when the user changes culture. Both
 * rows take their action from the caller, which decides what a tap does.
 */
using System;
using System.Linq;
using Common.Domain.Localization;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.Menu.Items.Settings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Menu.Items
{
    /// <summary>A row of the main menu that runs its action when tapped.</summary>
    public class MenuItemViewModel : NotifyPropertyChangedBase, IMenuItemViewModelBase
    {
        /// <summary>
        /// Rows are flagged as dangerous only when built with true. The action is wrapped once
        /// here, so Command runs the same delegate for the row's whole life.
        /// </summary>
        public MenuItemViewModel(string title, MenuIconType? menuIconType, Action execute, bool isDangerousAction = false)
        {
            Title = title;
            MenuIconType = menuIconType;
            IsDangerousAction = isDangerousAction;
            Command = new MobileCommand(execute);
        }

        public string Title { get; }

        public MenuIconType? MenuIconType { get; }

        /// <summary>
        /// Fixed to null and false: plain rows never show an additional icon or an accent.
        /// </summary>
        public MenuAdditionalIconType? MenuAdditionalIconType => null;

        public bool IsDangerousAction { get; }

        public bool HasAccent => false;

        public IMobileCommand Command { get; }
    }

    /// <summary>The settings row of the main menu: it shows the flag of the language in use.</summary>
    public sealed class SettingsMenuItemViewModel : NotifyPropertyChangedBase, ISettingsMenuItemViewModel
    {
        private readonly ICurrentCultureService _currentCultureService;
        private readonly ICulturesRepository _culturesRepository;

        public SettingsMenuItemViewModel(string title, ICurrentCultureService currentCultureService, ICulturesRepository culturesRepository, Action execute)
        {
            Title = title;
            _currentCultureService = currentCultureService;
            _culturesRepository = culturesRepository;
            Command = new MobileCommand(execute);
            // Only culture changes the user makes refresh the label. The getter reads the current
            // culture afresh each time, so raising the name is enough to update the view.
            _currentCultureService.CurrentCultureChangedByUser += () => RaisePropertyChanged(nameof(CultureName));
        }

        public string Title { get; }

        /// <summary>
        /// Qualified by namespace because, inside this class, MenuIconType would name the property
        /// rather than the enum.
        /// </summary>
        public MenuIconType? MenuIconType => Services.Navigation.MenuIconType.Settings;

        /// <summary>The culture in use, or the default one while the device's culture is not offered.</summary>
        public string CultureName
        {
            get
            {
                var current = _currentCultureService.GetCurrentCultureName();
                // Exact match against the offered cultures. If the current name is missing from
                // SupportedCultures, the row shows DefaultCulture instead, so the flag is always
                // one the app offers.
                return _culturesRepository.SupportedCultures.Contains(current) ? current : _culturesRepository.DefaultCulture;
            }
        }

        public IMobileCommand Command { get; }
    }
}
