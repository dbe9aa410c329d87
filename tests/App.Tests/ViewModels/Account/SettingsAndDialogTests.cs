/*
 * Tests the general settings tab, the language selection dialog and the modeless confirmation
 * dialog. MemoryStorage is an in-memory settings store, also used by the quick trade tests.
 * CreateGeneral wires the tab to fakes and to value sources that read and write that store, so a
 * second tab built on the same storage reads back earlier changes.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Configuration;
using Common.Domain.Localization;
using Common.Domain.User;
using Core.Framework.Extension.Time;
using Mobile.Infrastructure.PlatformSpecificSettings;
using Mobile.ViewModels.Dialogs;
using Mobile.ViewModels.Dialogs.SelectLanguageDialog;
using Mobile.ViewModels.Settings;
using Xunit;

namespace App.Tests.ViewModels.Account
{
    public class SettingsAndDialogTests
    {
        internal sealed class MemoryStorage : IPlatformSpecificSettingsStorage
        {
            /// <summary>
            /// Values are kept as boxed objects under their key, and each getter casts back, so
            /// reading a key with another type's getter throws an InvalidCastException.
            /// </summary>
            public readonly Dictionary<string, object> Values = new Dictionary<string, object>();
            /// <summary>
            /// A missing key reads as null, the same for every getter.
            /// </summary>
            public string GetString(string key) => Values.TryGetValue(key, out var v) ? (string)v : null;
            public void SetString(string key, string value) => Values[key] = value;
            public bool? GetBoolean(string key) => Values.TryGetValue(key, out var v) ? (bool?)v : null;
            public void SetBoolean(string key, bool value) => Values[key] = value;
            public long? GetLong(string key) => Values.TryGetValue(key, out var v) ? (long?)v : null;
            public void SetLong(string key, long value) => Values[key] = value;
        }

        private sealed class Language : ILanguage
        {
            public Language(string cultureName) => CultureName = cultureName;
            /// <summary>
            /// First two characters of the culture name, so de-DE gives de.
            /// </summary>
            public string TwoLetterCode => CultureName.Substring(0, 2);
            public string CultureName { get; }
            public bool RightToLeft => false;
        }

        /// <summary>
        /// Defaults: current culture en-US, languages en-US and de-DE, offsets zero and two hours,
        /// version 8.1. The status panel and time zone value sources use the same storage.
        /// </summary>
        internal static GeneralSettingsTabViewModel CreateGeneral(MemoryStorage storage, ICurrentCultureService culture = null, IUserTimeZoneOffsetSource offset = null) =>
            new GeneralSettingsTabViewModel(storage, culture ?? Fake<ICurrentCultureService>.Create(("GetCurrentCultureName", _ => "en-US")),
                Fake<ILanguageRepository>.Create(("get_SupportedLanguages", _ => new ILanguage[] { new Language("en-US"), new Language("de-DE") })),
                Fake<ITimeZoneOffsetsProvider>.Create(("GetOffsets", _ => new[] { TimeSpan.Zero, TimeSpan.FromHours(2) })),
                Fake<IBuildConfiguration>.Create(("get_Version", _ => "8.1")), new ShowStatusPanelValueSource(storage), offset ?? new TimezoneOffsetValueSource(storage), null);

        [Fact]
        public void General_settings_changes_are_saved_and_read_back_by_a_new_tab()
        {
            var storage = new MemoryStorage();
            var general = CreateGeneral(storage);
            // With empty storage the status panel is shown.
            Assert.True(general.ShowStatusPanel);

            general.ShowStatusPanel = false;
            general.TimezoneOffset = TimeSpan.FromHours(2);
            // Option index 2 corresponds to the Month period asserted below.
            general.SparkChartSettingsViewModel.SelectedSparkChartPeriod = general.SparkChartSettingsViewModel.Options[2];

            var reopened = CreateGeneral(storage);
            Assert.False(reopened.ShowStatusPanel);
            Assert.Equal(TimeSpan.FromHours(2), reopened.TimezoneOffset);
            Assert.Equal(SparkChartPeriod.Month, reopened.SparkChartSettingsViewModel.SelectedSparkChartPeriod.Value);
            Assert.Equal("8.1", reopened.Version);
            Assert.False(reopened.ContactFormCommand.IsVisible);
        }

        [Fact]
        public void Picking_another_language_applies_it_by_user_and_the_current_one_only_closes()
        {
            var culture = Fake<ICurrentCultureService>.Create(out var fake, ("GetCurrentCultureName", _ => "en-US"));
            var navigation = new RecordingNavigationService();
            var dialog = new SelectLanguageDialogViewModel(
                Fake<ILanguageRepository>.Create(("get_SupportedLanguages", _ => new ILanguage[] { new Language("en-US"), new Language("de-DE") })),
                culture, navigation);

            // The language matching the current culture en-US is the selected one.
            Assert.True(dialog.Languages[0].IsSelected);
            // Picking the language already in use never calls ApplyCulture.
            dialog.Languages[0].SelectCommand.Execute();
            Assert.DoesNotContain(fake.Calls, c => c.Name == "ApplyCulture");

            dialog.Languages[1].SelectCommand.Execute();
            var apply = Assert.Single(fake.Calls, c => c.Name == "ApplyCulture");
            // Another language is applied once, with its culture name and the ByUser change type.
            Assert.Equal(new object[] { "de-DE", CultureChangeType.ByUser }, apply.Args);
            // Each selection closed the dialog, so there were two back presses.
            Assert.Equal(2, navigation.BackCount);
        }

        [Fact]
        public void Confirmation_answers_once_and_closes_and_an_empty_button_text_hides_the_button()
        {
            var navigation = new RecordingNavigationService();
            // OK text is given and Cancel text is empty, so only the OK button is visible.
            var dialog = new ModelessConfirmationDialogFragmentViewModel(navigation, "T", "C", "OK", "");

            Assert.True(dialog.IsOkButtonVisible);
            Assert.False(dialog.IsCancelButtonVisible);
            // Touching outside answers false and closes. The later submit changes neither the
            // answer nor the back count, which stays at one.
            dialog.TouchedOutsideCommand.Execute();
            dialog.SubmitCommand.Execute();

            Assert.False(dialog.Result.Result);
            Assert.Equal(1, navigation.BackCount);
        }
    }
}
