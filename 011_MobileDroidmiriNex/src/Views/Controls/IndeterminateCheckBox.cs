/*
 * A checkbox that keeps its own three-valued state (null, true or false), separate from the
 * platform's checked flag, and picks a button drawable to match. Init sets the state to false,
 * draws it and registers the control as its own checked-change listener. Each platform toggle then
 * moves the state forward, redraws and raises StateChanged. Setting State directly redraws but
 * raises no event.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.IndeterminateCheckBox")]
    public class IndeterminateCheckBox : AppCompatCheckBox, CompoundButton.IOnCheckedChangeListener
    {
        /// <summary>
        /// Null stands for the indeterminate look; the base Checked flag is not read when drawing.
        /// </summary>
        private bool? _state;

        protected IndeterminateCheckBox(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
            Init();
        }

        public IndeterminateCheckBox(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Init();
        }

        [UsedImplicitly]
        public bool? State
        {
            get => _state;
            set
            {
                _state = value;
                UpdateButton();
            }
        }

        [UsedImplicitly]
        public event EventHandler StateChanged;

        public void OnCheckedChanged(CompoundButton buttonView, bool isChecked)
        {
            // The isChecked argument is ignored and the state cycles on its own. Null and true
            // both go to false, and false goes to true. The indeterminate state can therefore only
            // be set through State.
            _state = _state switch
            {
                null => false,
                true => false,
                false => true
            };

            UpdateButton();

            // Raised only for user toggles, never by the State setter.
            StateChanged.Raise();
        }

        private void Init()
        {
            _state = false;
            UpdateButton();

            // The control listens to itself, so every change of the base checked flag reaches
            // OnCheckedChanged.
            SetOnCheckedChangeListener(this);
        }

        private void UpdateButton()
        {
            // Each of the three states maps to exactly one drawable, and the drawable is replaced
            // on every call.
            var buttonDrawable = _state switch
            {
                null => Resource.Drawable.check_box_intermediate_state,
                true => Resource.Drawable.check_box_selected_state,
                false => Resource.Drawable.check_box_unselected_state
            };
            SetButtonDrawable(buttonDrawable);
        }
    }
}
