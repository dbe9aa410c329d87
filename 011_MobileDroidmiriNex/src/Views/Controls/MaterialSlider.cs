/*
 * A bindable view that shows a title, a numeric entry and a one-thumb slider, all bound to a
 * slider view model. Both inputs are bound to the view model's Value, and the slider's range
 * follows the view model's MinValue and MaxValue. The title comes from Text during localization,
 * and the numeric text is aligned to the end given by the gravity service once the layout is
 * ready.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure.Localization;
using Common.Domain.Application;
using Mobile.ViewModels.Controls.Slider;

namespace Mobile.Droid.miriNex.Views.Controls {
    [Register("ctrader." + nameof(MaterialSlider))]
    public class MaterialSlider : BindableView<MaterialSlider, ISliderViewModel> {
        ILtrControlsGravityService _ltrControlsGravityService;

        [UsedImplicitly]
        public MaterialSlider(Context context) : base(context, null) { }

        [UsedImplicitly]
        public MaterialSlider(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet) { }

        protected override int LayoutId => Resource.Layout.view_material_slider;

        public string Text { get; set; }

        /// <summary>
        /// Resolved from the root resolver on first use and then cached in the field.
        /// </summary>
        private ILtrControlsGravityService GravityService =>
            _ltrControlsGravityService ??= RootResolver.Instance.Resolve<ILtrControlsGravityService>();

        protected override void OnLayoutReady() {
            base.OnLayoutReady();

            // Skipped when the numeric control is not found in the layout.
            NumericControl?.SetTextHorizontalGravity(GravityService.GravityEnd);
        }

        protected override void Localize() {
            base.Localize();

            // Text must be set before localization runs, or the title shows null.
            TitleTextView.Text = Text;
        }

        protected override void CreateBindings(BindingDescriptionSet<MaterialSlider, ISliderViewModel> bindingSet) {
            base.CreateBindings(bindingSet);

            // The numeric control and the slider share the view model's Value.
            bindingSet
                .BindProperty(NumericControl, v => v.Value, vm => vm.Value)
                .BindProperty(Slider, v => v.Value, vm => vm.Value)
                .BindProperty(Slider, v => v.MinValue, vm => vm.MinValue)
                .BindProperty(Slider, v => v.MaxValue, vm => vm.MaxValue);
        }

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.title_text_view);

        private LazyNumericControl NumericControl => FindViewById<LazyNumericControl>(Resource.Id.numeric_control);

        private SliderWithOneThumb Slider => FindViewById<SliderWithOneThumb>(Resource.Id.slider);
    }
}
