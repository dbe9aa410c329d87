/*
 * A reusable profile menu row that inflates profile_manage_item_view into itself. It exposes the
 * row title, the title color and a start icon as plain setters over the inner views. None of it
 * uses data binding.
 */
using Android.Content;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
    [global::Android.Runtime.Register("ctrader." + nameof(ManageProfileItemView))]
    public class ManageProfileItemView : ConstraintLayout
    {
        public ManageProfileItemView(Context context, global::Android.Util.IAttributeSet attrs)
            : base(context, attrs)
        {
            // With attachToRoot set to true, the inflated children become children of this
            // ConstraintLayout, so the FindViewById calls below search this view itself.
            Android.Views.LayoutInflater.From(context)?.Inflate(Resource.Layout.profile_manage_item_view, this, true);
        }

        public string Title
        {
            // Title reads from and writes to the inner TextView directly and keeps no separate
            // copy.
            get => TitleTextView.Text;
            set => TitleTextView.Text = value;
        }

        public void SetTitleColor(Android.Graphics.Color color) => TitleTextView.SetTextColor(color);

        public void SetStartDrawable(int drawableId)
        {
            // The drawable id is resolved through ContextCompat with this view's Context, so the
            // icon follows the view's current theme and resources.
            StartDrawable.SetImageDrawable(ContextCompat.GetDrawable(Context, drawableId));
        }

        private AppCompatImageView StartDrawable => FindViewById<AppCompatImageView>(Resource.Id.startDrawable);

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.titleTextView);
    }
}
