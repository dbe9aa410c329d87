/*
 * Shows two labelled options on either side of a Material switch whose checked state is the single
 * source of truth, with checked meaning the right option is highlighted. Clicking an option sets
 * the switch, and the switch's change handler re-syncs both radio buttons and raises
 * IsHighlightingRightOptionChanged. Handlers are attached when the view enters a window and
 * removed when it leaves, so a change made while detached is only resynced on the next attach and
 * raises no event.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Widget;
using Google.Android.Material.SwitchMaterial;
using Mobile.Droid.miriNex.Extensions;
using Core.Framework.Extension.Extensions;
using Resource = Mobile.Droid.miriNex.Resource;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("mirinex.TwoSideSwitch")]
    public class TwoSideSwitch : LinearLayout
    {
        private readonly RadioButton _leftOptionView;
        private readonly RadioButton _rightOptionView;
        private readonly SwitchMaterial _switch;

        public TwoSideSwitch(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            // Attributes are read by their position in the requested array: index 0 is the text
            // appearance resource and index 1 a dimension used as the switch's horizontal padding.
            // Both default to 0 when absent.
            using (var styledAttributes = context.ObtainUnsortedStyledAttributes(attrs,
                new[] { Android.Resource.Attribute.TextAppearance, 16843562 }))
            {
                var appearanceResId = styledAttributes.GetResourceId(0, 0);
                var switchPadding = (int)styledAttributes.GetDimension(1, 0);

                LayoutInflater.From(context).Inflate(Resource.Layout.two_side_switch_layout, this, true);

                _leftOptionView = FindViewById<RadioButton>(Resource.Id.leftOptionView);
                TextViewCompat.SetTextAppearance(_leftOptionView, appearanceResId);

                _switch = FindViewById<SwitchMaterial>(Resource.Id.switch_);
                // Only start and end padding are set; top and bottom keep the layout's values.
                _switch.SetPaddingRelative(switchPadding, _switch.PaddingTop, switchPadding, _switch.PaddingBottom);

                _rightOptionView = FindViewById<RadioButton>(Resource.Id.rightOptionView);
                TextViewCompat.SetTextAppearance(_rightOptionView, appearanceResId);
                // Syncs the radio buttons with the switch's initial state before any handler is
                // attached.
                UpdateOptionsChecked();
            }
        }

        public string LeftOptionText
        {
            get => _leftOptionView.Text;
            set => _leftOptionView.Text = value;
        }

        public string RightOptionText
        {
            get => _rightOptionView.Text;
            set => _rightOptionView.Text = value;
        }

        public bool IsHighlightingRightOption
        {
            get => _switch.Checked;
            set => _switch.Checked = value;
        }

        /// <summary>
        /// The getter reads only the switch, and the setter keeps the switch and both options in
        /// step.
        /// </summary>
        public override bool Enabled
        {
            get => _switch.Enabled;
            set
            {
                _switch.Enabled = value;
                _leftOptionView.Enabled = value;
                _rightOptionView.Enabled = value;
            }
        }

        public event EventHandler IsHighlightingRightOptionChanged;

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            _leftOptionView.Click += OnOptionClicked;
            _switch.CheckedChange += SwitchCheckedChange;
            _rightOptionView.Click += OnOptionClicked;
            UpdateOptionsChecked();
        }

        protected override void OnDetachedFromWindow()
        {
            _leftOptionView.Click -= OnOptionClicked;
            _switch.CheckedChange -= SwitchCheckedChange;
            _rightOptionView.Click -= OnOptionClicked;

            base.OnDetachedFromWindow();
        }

        private void OnOptionClicked(object sender, EventArgs e)
        {
            // Clicking the option that is already highlighted sets the same value, which Android's
            // switch does not report as a change, so no event is raised.
            IsHighlightingRightOption = sender == _rightOptionView;
        }

        private void SwitchCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            UpdateOptionsChecked();
            IsHighlightingRightOptionChanged?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateOptionsChecked()
        {
            _leftOptionView.Checked = !_switch.Checked;
            _rightOptionView.Checked = _switch.Checked;
        }
    }
}
