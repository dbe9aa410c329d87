/*
 * Full-screen fragment showing a maintenance notice with a countdown. The view model's hour,
 * minute and second values and its maintenance message are bound to text views. The title,
 * captions and thank-you text come from localized strings. Views are looked up by id on every
 * access, so they are only used in CreateBindings and Localize, which the base fragment calls
 * after the layout is inflated.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.MaintenanceMode;

namespace Mobile.Droid.miriNex.Views.MaintenanceMode
{
	public class MaintenanceModeView : BaseFullScreenFragment<MaintenanceModeViewModel>
    {
        private TextView TitleTextView => FindViewById<TextView>(2131232751);

        private TextView HoursTextView => FindViewById<TextView>(2131232739);

        private TextView HoursCaptionTextView => FindViewById<TextView>(2131232741);

        private TextView MinutesTextView => FindViewById<TextView>(2131232744);

        private TextView MinutesCaptionTextView => FindViewById<TextView>(2131232746);

        private TextView SecondsTextView => FindViewById<TextView>(2131232747);

        private TextView SecondsCaptionTextView => FindViewById<TextView>(2131232749);

        private TextView MaintenanceMessageTextView => FindViewById<TextView>(2131232743);

        private TextView ThanksMessageTextView => FindViewById<TextView>(2131232750);

        protected override int LayoutId => 2131427740;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<MaintenanceModeViewModel>, MaintenanceModeViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // "{0:00}" pads each value to two digits: a Minute of 5 shows as 05, 12 stays 12, and
            // values over 99 keep all their digits.
            bindingSet.BindText(HoursTextView, vm => vm.Hour, StringFormatConverter.Instance, "{0:00}")
                .BindText(MinutesTextView, vm => vm.Minute, StringFormatConverter.Instance, "{0:00}")
                .BindText(SecondsTextView, vm => vm.Second, StringFormatConverter.Instance, "{0:00}")
                .BindText(MaintenanceMessageTextView, vm => vm.MaintenanceMessage);
        }

        /// <summary>
        /// Runs at setup and again after every culture change, so only fixed text belongs here;
        /// bound values refresh on their own.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);

            TitleTextView.Text = MobileStrings.MaintenanceModeView_ThePlatformIsUnderMaintenanceRightNow;
            HoursCaptionTextView.Text = MobileStrings.Hours;
            MinutesCaptionTextView.Text = MobileStrings.Minutes;
            SecondsCaptionTextView.Text = MobileStrings.Seconds;
            ThanksMessageTextView.Text = MobileStrings.MaintenanceModeView_ThankYouForYourPatience;
        }
    }
}
