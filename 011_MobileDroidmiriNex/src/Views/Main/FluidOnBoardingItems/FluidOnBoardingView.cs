/*
 * Shows one onboarding ribbon item whose background, text colour and icon tints all come from two
 * view-model values, CustomColor and Color. The binding sets the background through the public
 * Color property by name. The text, close button and navigation arrow each get a foreground colour
 * from their own combiner, fed from the same two values. Taps on the whole view and on the close
 * button run separate commands, and the close button and arrow are shown or hidden independently.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.FluidOnBoardingRibbon.Items;
using Core.Binding.BindingContext;


namespace Mobile.Droid.miriNex.Views.Main.FluidOnBoardingItems
{
    public class FluidOnBoardingView : BindableView<FluidOnBoardingView, IFluidOnBoardingItemViewModel>
    {
        private Color _color;
        
        public FluidOnBoardingView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public FluidOnBoardingView(Context context) : base(context, null) { }

        protected override int LayoutId => Resource.Layout.fluid_on_boarding;

        /// <summary>
        /// The binding sets this property by the string from nameof(Color), so renaming it changes
        /// the bound name too. The setter stores the value and immediately repaints the view's
        /// background with it.
        /// </summary>
        [UsedImplicitly]
        public Color Color
        {
            get => _color;
            set
            {
                _color = value;
               
                SetBackgroundColor(value);
            }
        }

        protected override void CreateBindings(BindingDescriptionSet<FluidOnBoardingView, IFluidOnBoardingItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Each foreground combiner is handed the view it colours. The static lambdas only
            // apply the combined result, as text colour for the label and as tint for the close
            // button and arrow images.
            bindingSet.BindClickAndEnability(this, vm => vm.TryToExecuteOnBoardingCommand)
                .BindClickAndEnability(CloseButton, vm => vm.HideOnBoardingCommand)
                .BindVisibility(CloseButton, vm => vm.IsCloseButtonVisible)
                .BindVisibility(NavigationArrowImageView, vm => vm.IsNavigationArrowVisible)
                .BindText(TextView, vm => vm.Title)
                .BindManyProperties(
                    this, nameof(Color),
                    new FluidOnBoardingColorCombiner(this),
                    vm => vm.CustomColor, vm => vm.Color
                )
                .BindOneWayCombining(
                    TextView,
                    static (view, color) => view.SetTextColor(color),
                    new FluidOnBoardingForegroundColorIdCombiner(TextView),
                    vm => vm.CustomColor, vm => vm.Color
                )
                .BindOneWayCombining(
                    CloseButton,
                    static (view, color) => view.SetTint(color),
                    new FluidOnBoardingForegroundColorIdCombiner(CloseButton),
                    vm => vm.CustomColor, vm => vm.Color
                )
                .BindOneWayCombining(
                    NavigationArrowImageView,
                    static (view, color) => view.SetTint(color),
                    new FluidOnBoardingForegroundColorIdCombiner(NavigationArrowImageView),
                    vm => vm.CustomColor, vm => vm.Color
                );
        }

        private ImageButton CloseButton => FindViewById<ImageButton>(Resource.Id.close_button);
        private TextView TextView => FindViewById<TextView>(Resource.Id.text_view);
        private ImageView NavigationArrowImageView => FindViewById<ImageView>(Resource.Id.navigation_arrow_image_view);
    }
}
