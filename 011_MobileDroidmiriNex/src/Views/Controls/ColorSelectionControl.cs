/*
 * Pairs a labelled text field with a colour swatch. Tapping the swatch while the control is
 * enabled asks the colour selection service, on the main thread, to show a palette for this
 * control as its IColorOwner, starting from the current colour. Assigning Argb repaints the swatch
 * as a ring drawable and raises ArgbChanged. The swatch click handler is attached only while the
 * view is in a window.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.System;
using Core.Framework.Extension.Threading;
using Google.Android.Material.TextField;
using JetBrains.Annotations;
using Common.Domain.Application;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.ViewModels.Dialogs.ColorPicker;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.ColorSelectionControl")]
    public sealed class ColorSelectionControl : FrameLayout, IColorOwner
    {
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly View _selectedColorView;
        private readonly TextInputEditText _textInputEditText;
        private readonly TextInputLayout _textInputLayout;

        private Argb _argb;

        public ColorSelectionControl(
            Context context,
            IAttributeSet attrs = null) :
            base(context, attrs)
        {
            LayoutInflater.From(context).Inflate(Resource.Layout.layout_alerts_filter_control, this, true);
            _textInputLayout = FindViewById<TextInputLayout>(Resource.Id.TextLayout).NotNull();
            _textInputEditText = FindViewById<TextInputEditText>(Resource.Id.EditTextSelected).NotNull();
            _selectedColorView = FindViewById<View>(Resource.Id.SelectedColorView).NotNull();
            // The main thread dispatcher is resolved once here. The UI thread dispatcher and the
            // selection service are resolved again on each call through Resolver.Instance.
            _mainThreadDispatcher = RootResolver.Instance.Resolve<IMainThreadDispatcher>();
        }

        public string Text
        {
            get => _textInputEditText.Text;
            set => _textInputEditText.Text = value;
        }

        public string Hint
        {
            get => _textInputLayout.Hint;
            set => _textInputLayout.Hint = value;
        }

        [UsedImplicitly]
        public event System.EventHandler ArgbChanged;

        public Argb Argb
        {
            get => _argb;
            set
            {
                _argb = value;
                SetBackgroundColor(_argb);
                // The event has a null sender and fires on every assignment, including repeats of
                // the same colour.
                ArgbChanged.Raise(null);
            }
        }

        /// <summary>
        /// Enabled is forwarded to the text layout. OnColorClick checks it, so disabling the
        /// control also stops the palette from opening.
        /// </summary>
        public override bool Enabled
        {
            get => _textInputLayout.Enabled;
            set => _textInputLayout.Enabled = value;
        }

        /// <summary>
        /// Callable from any thread. The assignment is posted to the UI thread dispatcher and not
        /// awaited, so the repaint and ArgbChanged happen there later, not before this method
        /// returns.
        /// </summary>
        public void SetColorThreadSafe(Argb argb)
        {
            Resolver.Instance.Resolve<IUIThreadDispatcher>().ExecuteAsync(() => Argb = argb);
        }

        private void OnColorClick(object sender, System.EventArgs e)
        {
            if (!Enabled)
            {
                return;
            }

            // This control is passed as the owner along with the current Argb, which the palette
            // uses as its starting colour.
            _mainThreadDispatcher.ExecuteAsync(() => Resolver.Instance
                .Resolve<IColorSelectionService>()
                .ShowColorPalette(this, Argb));
        }

        private void SetBackgroundColor(Argb argb)
        {
            var drawable = ColorRingDrawableFactory.CreateColorRingDrawable(argb.ToAndroidColor(), false);
            _selectedColorView.Background = drawable;
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            _selectedColorView.Click += OnColorClick;
        }

        protected override void OnDetachedFromWindow()
        {
            _selectedColorView.Click -= OnColorClick;

            base.OnDetachedFromWindow();
        }
    }
}
