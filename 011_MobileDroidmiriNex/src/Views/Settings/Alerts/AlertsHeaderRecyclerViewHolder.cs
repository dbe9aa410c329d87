/*
 * View holder for the alerts list header that puts the localized Email and Push labels on its two
 * text views when the base class localizes the view.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Settings.Alerts
{
    public class AlertsHeaderRecyclerViewHolder : BaseRecyclerViewHolder<object>
    {
        public AlertsHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        /// <summary>
        /// Both label properties call FindViewById on every access instead of storing the view.
        /// </summary>
        private TextView EmailTitleTextView => FindViewById<TextView>(Resource.Id.EmailTitleTextView);

        private TextView PushTextView => FindViewById<TextView>(Resource.Id.PushTextView);

        protected override void Localize(View view)
        {
            base.Localize(view);

            EmailTitleTextView.Text = MobileStrings.EmailMax5Sym;
            PushTextView.Text = MobileStrings.Push;
        }
    }
}
