/*
 * Settings tab for view_settings_general. It shows the user's time, the status panel switch and
 * the app version, and three combo boxes for timezone offset, language and spark chart period.
 * Bindings connect them to the tab view model, OnLayoutCreated chooses how each combo box draws
 * its items, and Localize sets the static titles.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Infrastructure.Dialogs;
using Mobile.ViewModels.Settings;
using Core.Binding;
using Core.Binding.Bindings;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.LocalizedStrings;
using System.Linq.Expressions;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Settings
{
	public class GeneralSettingsView : TabFragment<GeneralSettingsTabViewModel>
	{
		/// <summary>
		/// Each of these properties calls FindViewById on every access, so they only work once the
		/// layout exists.
		/// </summary>
		private TextView TimezoneSpinnerTitleTextView => FindViewById<TextView>(Resource.Id.timezoneOffsetTitle);

		private TextView LanguageSpinnerTitleTextView => FindViewById<TextView>(Resource.Id.languageSpinnerTitleTextView);

		private TextView StatusPanelTitleTextView => FindViewById<TextView>(Resource.Id.showStatusPanelTitleTextView);

		private TextView VersionTitleTextView => FindViewById<TextView>(Resource.Id.VersionTitleTextView);
		
		private TextView SparkChartPeriodTextView => FindViewById<TextView>(Resource.Id.periodOfCharts);

		private ComboBox TimezoneComboBox => FindViewById<ComboBox>(Resource.Id.timezoneComboBox);

		private TextView UserTimeTextView => FindViewById<TextView>(Resource.Id.userTime);

		private ComboBox LanguageComboBox => FindViewById<ComboBox>(Resource.Id.languageComboBox);

		private SwitchCompat StatusPanelSwitch => FindViewById<SwitchCompat>(Resource.Id.showStatusPanelSwitch);
		
		private ComboBox SparkChartPeriodComboBox => FindViewById<ComboBox>(Resource.Id.sparkChartPeriodComboBox);

		protected override int LayoutId => Resource.Layout.view_settings_general;

		protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<GeneralSettingsTabViewModel>, GeneralSettingsTabViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);
			
			// UserTime is shown as a 24-hour time followed by day, month and year.
			bindingSet
				.BindText(UserTimeTextView, vm => vm.UserTime, StringFormatConverter.Instance, "{0:HH:mm dd.MM.yyyy}")
				.BindChecked(StatusPanelSwitch, vm => vm.ShowStatusPanel, BindingMode.TwoWay)
				.BindText(view.FindViewById<TextView>(Resource.Id.appVersionTextView), vm => vm.Version);

			// Each combo box gets its item list and the view model property that holds the
			// selected item.
			bindingSet
				.BindComboBox(TimezoneComboBox, vm => vm.TimezoneOffsets, vm => vm.TimezoneOffset)
				.BindComboBox(LanguageComboBox, vm => vm.Languages, vm => vm.SelectedLanguage)
				.BindComboBox(SparkChartPeriodComboBox, vm => vm.SparkChartSettingsViewModel.Options, vm => vm.SparkChartSettingsViewModel.SelectedSparkChartPeriod);
		}

		protected override void OnLayoutCreated()
		{
			base.OnLayoutCreated();

			// The language box draws its dropdown rows and its selected item with separate views;
			// the first setter returns the adapter, so the second can be chained.
			LanguageComboBox.Adapter
				.SetDropdownItemViewCreator(SelectLanguageDropdownItemHolder.CreateAndInitialize)
				.SetSelectedItemViewCreator(SelectLanguageSelectedItemHolder.CreateAndInitialize);

			TimezoneComboBox.Adapter.SetPlainTextItemView(UtcTimeOffsetConverter.Instance);
			// Each period option is shown by its Title.
			SparkChartPeriodComboBox.Adapter.SetPlainTextItemView<IListOptionViewModelWithValue<SparkChartPeriod>>(wrapper => wrapper.Title);

		}

		/// <summary>
		/// The base localization runs first, then the titles are set in the current language.
		/// </summary>
		protected override void Localize(View view)
		{
			base.Localize(view);

			TimezoneSpinnerTitleTextView.Text = MobileStrings.Settings_TimezoneOffset;
			LanguageSpinnerTitleTextView.Text = MobileStrings.Language;
			StatusPanelTitleTextView.Text = MobileStrings.Settings_ShowStatusPanel;
			VersionTitleTextView.Text = MobileStrings.Settings_Version;
			SparkChartPeriodTextView.Text = MobileStrings.Settings_TimeframeForSparkCharts;
		}
	}
}
