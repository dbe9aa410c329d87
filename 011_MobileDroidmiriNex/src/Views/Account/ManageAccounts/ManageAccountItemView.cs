/*
 * A reusable row for the account management screen. On construction it inflates its own layout
 * into itself. Properties and setters then forward the title, subtitle, start icon and optional
 * end icon straight to the child views of that layout.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
    /// <summary>
    /// The Register name lets layout XML declare this control as mirinex.ManageAccountItemView.
    /// </summary>
    [Register("mirinex.ManageAccountItemView")]
    public class ManageAccountItemView : ConstraintLayout
    {
        /// <summary>
        /// Holds the last value given to IsLinkIconVisible. The getter reads this field, not the
        /// end icon's actual visibility.
        /// </summary>
        private bool _isLinkIconVisible;

        /// <summary>
        /// Inflating with attachToRoot true puts the layout's children directly under this
        /// ConstraintLayout, which is why the lookups below call FindViewById on this. If
        /// LayoutInflater.From yields null, nothing is inflated.
        /// </summary>
        public ManageAccountItemView(Context context, IAttributeSet attrs) : base(context, attrs) =>
            LayoutInflater.From(context)?.Inflate(Resource.Layout.manage_account_item_view_layout, this, true);

        public string Title
        {
            get => TitleTextView.Text;
            set => TitleTextView.Text = value;
        }

        public string Subtitle
        {
            get => SubtitleTextView.Text;
            set => SubtitleTextView.Text = value;
        }

        public bool IsLinkIconVisible
        {
            get => _isLinkIconVisible;
            set
            {
                _isLinkIconVisible = value;
                // Gone, unlike Invisible, takes the end icon out of layout, so a hidden icon
                // leaves no empty gap.
                EndDrawable.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        public void SetStartDrawable(int drawableId)
        {
            StartDrawable.SetImageDrawable(ContextCompat.GetDrawable(Context, drawableId));
        }

        /// <summary>
        /// Only sets the image. Whether it is shown still depends on IsLinkIconVisible.
        /// </summary>
        public void SetOptionalEndDrawable(int drawableId)
        {
            EndDrawable.SetImageDrawable(ContextCompat.GetDrawable(Context, drawableId));
        }
        
        public void HideSubtitle()
        {
            SubtitleTextView.Visibility = ViewStates.Gone;
        }

        private AppCompatImageView StartDrawable => FindViewById<AppCompatImageView>(Resource.Id.manage_account_item_start_drawable);
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.manage_account_item_title);
        private TextView SubtitleTextView => FindViewById<TextView>(Resource.Id.manage_account_item_subtitle);
        private AppCompatImageView EndDrawable => FindViewById<AppCompatImageView>(Resource.Id.manage_account_item_end_drawable);
    }
}
