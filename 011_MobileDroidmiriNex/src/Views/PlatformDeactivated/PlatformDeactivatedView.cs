/*
 * Full-screen fragment for the platform-deactivated screen. It shows a title and a description
 * with the broker name in bold, then a contact prompt and four contact rows. Each contact row is
 * hidden when its value is null or empty. The fragment inflates at once instead of being deferred.
 */
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Core.Binding.Bindings;
using Mobile.LocalizedStrings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.PlatformDeactivatedPage;
using Object = Java.Lang.Object;
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.PlatformDeactivated
{
    public class PlatformDeactivatedView : BaseFullScreenFragment<PlatformDeactivatedViewModel>
    {
        protected override int LayoutId => Resource.Layout.screen_platform_deactivated;

        public override InflatePriority InflatePriority => InflatePriority.Immediately;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<PlatformDeactivatedViewModel>, PlatformDeactivatedViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(TitleTextView, vm => vm.Title, BindingMode.OneWay);

            // A custom one-way binding hands the formatter both the TextView and the current
            // broker name, so the text and its styling are built in one place.
            bindingSet.BindOneWay(DescriptionTextView, (tv, broker) =>
            {
                var descriptionText = string.Format(MobileStrings.PlatformDeactivatedForBroker_0, broker);

                // Uses the first ordinal match; if the localized text does not contain the name,
                // the plain string is shown with no bold.
                var boldTextPosition = descriptionText.IndexOf(broker, System.StringComparison.Ordinal);
                if (boldTextPosition < 0)
                {
                    tv.Text = descriptionText;
                    return;
                }

                var formattedText = new SpannableStringBuilder(descriptionText);
                // If the name starts at index 20 and is 5 characters long, characters 20 to 24 are
                // bold; text typed at either edge later would not take the bold style.
                formattedText.SetSpan(new StyleSpan(TypefaceStyle.Bold), boldTextPosition, boldTextPosition + broker.Length, SpanTypes.ExclusiveExclusive);

                tv.TextFormatted = formattedText;
            }, vm => vm.BrokerName);

            bindingSet.BindText(PleaseContactTextView, model => model.BrokerName, broker => string.Format(MobileStrings.ContactBrokerColon_0, broker), BindingMode.OneWay);

            // The labels are fixed prefixes and the value is appended as it is, so an empty value
            // still yields a label; the visibility bindings below hide that case.
            bindingSet.BindText(TelTextView, vm => vm.ContactInformation.ContactPhone, phone => $"Tel: {phone}", BindingMode.OneWay);
            bindingSet.BindText(FaxTextView, vm => vm.ContactInformation.ContactFax, fax => $"Fax: {fax}", BindingMode.OneWay);
            bindingSet.BindText(WebTextView, vm => vm.ContactInformation.ContactWeb, web => $"Web: {web}", BindingMode.OneWay);
            bindingSet.BindText(EmailTextView, vm => vm.ContactInformation.ContactEmail, email => $"E-mail: {email}", BindingMode.OneWay);

            // Visibility is bound to the same raw values, so a missing value hides the whole row,
            // prefix included.
            bindingSet.BindVisibility(TelTextView, vm => vm.ContactInformation.ContactPhone, NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance);
            bindingSet.BindVisibility(FaxTextView, vm => vm.ContactInformation.ContactFax, NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance);
            bindingSet.BindVisibility(WebTextView, vm => vm.ContactInformation.ContactWeb, NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance);
            bindingSet.BindVisibility(EmailTextView, vm => vm.ContactInformation.ContactEmail, NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance);
        }

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.titleTextView);
        private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.descriptionTextView);
        private TextView PleaseContactTextView => FindViewById<TextView>(Resource.Id.pleaseContactTextView);
        private TextView TelTextView => FindViewById<TextView>(Resource.Id.telTextView);
        private TextView FaxTextView => FindViewById<TextView>(Resource.Id.faxTextView);
        private TextView WebTextView => FindViewById<TextView>(Resource.Id.webTextView);
        private TextView EmailTextView => FindViewById<TextView>(Resource.Id.emailTextView);
    }
}
