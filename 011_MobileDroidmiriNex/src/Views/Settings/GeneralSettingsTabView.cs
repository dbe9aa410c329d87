/*
 * Builds the general settings tab, which ties a GeneralSettingsTabViewModel to the views in
 * tab_view_general_settings. OnLayoutCreated tells each combo box adapter how to draw its items,
 * and CreateBindings links the view model's values and the contact command to the views. Localize
 * writes the fixed caption texts from MobileStrings straight into the title views. Each view
 * property calls FindViewById on every access and holds no field, so the views are looked up only
 * after the layout exists.
 */
using System;
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Core.Binding.BindingContext;
using Google.Android.Material.SwitchMaterial;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Dialogs;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Settings;

namespace Mobile.Droid.miriNex.Views.Settings
{
    public sealed class GeneralSettingsTabView : TabFragment<GeneralSettingsTabViewModel>
    {
        #region properties

        protected override int LayoutId => Resource.Layout.tab_view_general_settings;

        private TextView TimezoneSpinnerTitleTextView => FindViewById<TextView>(Resource.Id.timezoneSpinnerTitleTextView);

        private TextView LanguageSpinnerTitleTextView => FindViewById<TextView>(Resource.Id.languageSpinnerTitleTextView);

        private TextView StatusPanelTitleTextView => FindViewById<TextView>(Resource.Id.statusPanelTitleTextView);

        private TextView VersionTitleTextView => FindViewById<TextView>(Resource.Id.versionTitleTextView);

        private TextView SparkChartPeriodTextView => FindViewById<TextView>(Resource.Id.sparkChartPeriodTextView);

        private ComboBox TimezoneComboBox => FindViewById<ComboBox>(Resource.Id.timezoneComboBox);

        private TextView UserTimeTextView => FindViewById<TextView>(Resource.Id.userTimeTextView);

        private ComboBox LanguageComboBox => FindViewById<ComboBox>(Resource.Id.languageComboBox);

        private SwitchMaterial StatusPanelSwitch => FindViewById<SwitchMaterial>(Resource.Id.statusPanelSwitch);

        private ComboBox SparkChartPeriodComboBox => FindViewById<ComboBox>(Resource.Id.sparkChartPeriodComboBox);

        private Button ContactFormButton => FindViewById<Button>(Resource.Id.settings_contactFormButton);

        private LinearLayout ContactFormButtonPanel => FindViewById<LinearLayout>(Resource.Id.settings_contactFormButtonPanel);

        #endregion

        #region methods

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<GeneralSettingsTabViewModel>, GeneralSettingsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // HH gives a 24-hour clock, and the date follows the time, day first and split by
            // dots: an evening time of 9:05 shows as 21:05 before the date.
            bindingSet.BindText(UserTimeTextView, vm => vm.UserTime, StringFormatConverter.Instance, "{0:HH:mm dd.MM.yyyy}")
                .BindChecked(StatusPanelSwitch, vm => vm.ShowStatusPanel)
                .BindText(view.FindViewById<TextView>(Resource.Id.versionTextView), vm => vm.Version);

            // For each combo box, the first expression supplies the items and the second names the
            // selected value.
            bindingSet.BindComboBox(TimezoneComboBox, vm => vm.TimezoneOffsets, vm => vm.TimezoneOffset)
                .BindComboBox(LanguageComboBox, vm => vm.Languages, vm => vm.SelectedLanguage)
                .BindComboBox(SparkChartPeriodComboBox, vm => vm.SparkChartSettingsViewModel.Options, vm => vm.SparkChartSettingsViewModel.SelectedSparkChartPeriod);

            // One command drives both bindings: IsVisible sets whether the panel shows, and the
            // command also sets the button's click and enabled state.
            bindingSet.BindVisibility(ContactFormButtonPanel, w => w.ContactFormCommand.IsVisible, TrueToVisibleFalseToInvisibleConverter.Instance)
                .BindClickAndEnability(ContactFormButton, w => w.ContactFormCommand);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // The language box uses its own holders for dropdown rows and for the selected item,
            // while the other two boxes show plain text.
            LanguageComboBox.Adapter
                .SetDropdownItemViewCreator(SelectLanguageDropdownItemHolder.CreateAndInitialize)
                .SetSelectedItemViewCreator(SelectLanguageSelectedItemHolder.CreateAndInitialize);

            // Timezone items are TimeSpan offsets, turned into text by UtcTimeOffsetConverter, and
            // spark chart items show their Title.
            TimezoneComboBox.Adapter.SetPlainTextItemView<TimeSpan>(UtcTimeOffsetConverter.Instance);
            SparkChartPeriodComboBox.Adapter.SetPlainTextItemView<IListOptionViewModelWithValue<SparkChartPeriod>>(wrapper => wrapper.Title);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // These captions are set once per Localize call and are not bound, so they don't
            // follow later view model changes.
            TimezoneSpinnerTitleTextView.Text = MobileStrings.Settings_TimezoneOffset;
            LanguageSpinnerTitleTextView.Text = MobileStrings.Language;
            StatusPanelTitleTextView.Text = MobileStrings.Settings_ShowBalancePanel;
            VersionTitleTextView.Text = MobileStrings.Settings_Version;
            SparkChartPeriodTextView.Text = MobileStrings.Settings_TimeframeForSparkCharts;
            ContactFormButton.Text = MobileStrings.ContactDeveloperButton;
        }

        #endregion
    }
}
