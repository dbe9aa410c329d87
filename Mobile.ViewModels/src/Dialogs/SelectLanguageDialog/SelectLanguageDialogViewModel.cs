/*
 * Builds one row per supported language for the language dialog. The current culture is marked as
 * selected. Picking a row applies that culture, unless it is already current, and then closes the
 * dialog. Each row's title is the language's own name with a capital first letter.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Common.Domain.Localization;
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Dialogs.SelectLanguageDialog
{
    [Export(typeof(ISelectLanguageDialogViewModel), InstanceKind.PerDependency)]
    public sealed class SelectLanguageDialogViewModel : NotifyPropertyChangedBase, ISelectLanguageDialogViewModel
    {
        public SelectLanguageDialogViewModel(ILanguageRepository languageRepository, ICurrentCultureService currentCultureService,
            INavigationService navigationService)
        {
            // Read once. Every row's selected flag and every "already current" check compare
            // against this snapshot.
            var current = currentCultureService.GetCurrentCultureName();
            Languages = languageRepository.SupportedLanguages
                .Select(l => new SelectLanguageItemViewModel(l.CultureName, GetLanguageName(l.CultureName), l.CultureName == current,
                    new MobileCommand(() =>
                    {
                        // Picking the language that is already active skips ApplyCulture, but the
                        // dialog still closes.
                        if (l.CultureName != current)
                            currentCultureService.ApplyCulture(l.CultureName, CultureChangeType.ByUser);
                        navigationService.GoBack();
                    })))
                .ToList();
            CancelCommand = new MobileCommand(navigationService.GoBack);
        }

        public string AnalyticScreenId => "SelectLanguageDialog";

        public IReadOnlyList<SelectLanguageItemViewModel> Languages { get; }

        public IMobileCommand CancelCommand { get; }

        /// <summary>The language's own name (for example "Deutsch"), capitalised.</summary>
        public static string GetLanguageName(string cultureName)
        {
            // Null or empty input gives an empty title without creating a CultureInfo.
            if (string.IsNullOrEmpty(cultureName))
                return string.Empty;
            try
            {
                // CultureInfo throws CultureNotFoundException for a name it does not know. The
                // catch below then falls back to the raw culture name.
                var culture = new CultureInfo(cultureName);
                var name = culture.NativeName;
                // The first letter is upper-cased with the culture's own rules, so "français"
                // becomes "Français". An empty native name falls back to the culture name.
                return name.Length == 0 ? cultureName : char.ToUpper(name[0], culture) + name.Substring(1);
            }
            catch (CultureNotFoundException)
            {
                return cultureName;
            }
        }
    }

    /// <summary>One row of the language dialog.</summary>
    public sealed class SelectLanguageItemViewModel
    {
        /// <summary>
        /// A row is immutable. Its selected flag is fixed when it is built, and reopening the
        /// dialog builds new rows.
        /// </summary>
        public SelectLanguageItemViewModel(string cultureName, string title, bool isSelected, IMobileCommand selectCommand)
        {
            CultureName = cultureName;
            Title = title;
            IsSelected = isSelected;
            SelectCommand = selectCommand;
        }

        public string CultureName { get; }
        public string Title { get; }
        public bool IsSelected { get; }
        public IMobileCommand SelectCommand { get; }
    }
}
