/*
 * Horizontal bar split into two sides, each labeled with its percentage. LeftPercentage and
 * RightPercentage set the layout weights that size the sides. Each setter decides divider
 * visibility and the side backgrounds from its own value alone, so the caller sets both sides and
 * the last call decides those.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("mirinex.TwoSidePercentageControl")]
    public class TwoSidePercentageControl : LinearLayout
    {
        private readonly View _divider;
        private readonly LinearLayout.LayoutParams _leftLayoutParams;
        private readonly FrameLayout _leftSide;
        private readonly TextView _leftSideText;
        private readonly LinearLayout.LayoutParams _rightLayoutParams;
        private readonly FrameLayout _rightSide;
        private readonly TextView _rightSideText;

        public TwoSidePercentageControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            LayoutInflater.From(context).Inflate(Resource.Layout.two_side_perecent_control, this, true);
            _divider = FindViewById<View>(Resource.Id.controlDividerView)!;
            _leftSide = FindViewById<FrameLayout>(Resource.Id.leftSideFrameLayout)!;
            _rightSide = FindViewById<FrameLayout>(Resource.Id.rightSideFrameLayout)!;
            _leftSideText = FindViewById<TextView>(Resource.Id.leftSideTextView)!;
            _rightSideText = FindViewById<TextView>(Resource.Id.rightSideTextView)!;
            // The casts expect the sides to carry LinearLayout layout params; with any other kind
            // the fields are null.
            _leftLayoutParams = _leftSide.LayoutParameters as LinearLayout.LayoutParams;
            _rightLayoutParams = _rightSide.LayoutParameters as LinearLayout.LayoutParams;
        }

        public int LeftPercentage
        {
            // Weight is a float, and the checked cast throws OverflowException for a value outside
            // the int range.
            get => checked((int)_leftLayoutParams.Weight);
            set
            {
                // At 0 or 100 one side fills the whole bar, so no divider is shown.
                _divider.Visibility = (value == 0 || value == 100) ? ViewStates.Gone : ViewStates.Visible;

                if (value == 100)
                {
                    // The full background covers the whole bar; the right side's background is
                    // left as it was.
                    _leftSide.SetBackgroundResource(Resource.Drawable.panel_side_background_full);
                }
                else
                {
                    _leftSide.SetBackgroundResource(Resource.Drawable.panel_side_background_left);
                    _rightSide.SetBackgroundResource(Resource.Drawable.panel_side_background_right);
                }

                // Weights are relative: left 30 and right 70 share the space 30 to 70.
                _leftLayoutParams.Weight = value;
                _leftSideText.Text = $"{value}%";
                // A 0% side hides its label.
                _leftSideText.Visibility = value == 0 ? ViewStates.Gone : ViewStates.Visible;
            }
        }

        public int RightPercentage
        {
            get => checked((int)_rightLayoutParams.Weight);
            set
            {
                _divider.Visibility = (value == 0 || value == 100) ? ViewStates.Gone : ViewStates.Visible;

                if (value == 100)
                {
                    // Mirrors LeftPercentage, with the full background on the right side instead.
                    _rightSide.SetBackgroundResource(Resource.Drawable.panel_side_background_right_full);
                }
                else
                {
                    _leftSide.SetBackgroundResource(Resource.Drawable.panel_side_background_left);
                    _rightSide.SetBackgroundResource(Resource.Drawable.panel_side_background_right);
                }

                _rightLayoutParams.Weight = value;
                _rightSideText.Text = $"{value}%";
                _rightSideText.Visibility = value == 0 ? ViewStates.Gone : ViewStates.Visible;
            }
        }
    }
}
