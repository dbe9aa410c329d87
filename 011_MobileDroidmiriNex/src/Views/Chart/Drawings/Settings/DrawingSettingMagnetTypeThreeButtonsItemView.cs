/*
 * Shows three image buttons for choosing the Weak, Strong or Disabled magnet. Each button's click
 * runs its own select command on the view model. Each button's Selected state is bound one way to
 * CurrentMagnetType and is true only when the type matches that button. So at most one button
 * appears selected, and none is when the current type is another value.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Core.Binding.BindingContext;
using Common.Domain.Drawings.Magnet;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public sealed class DrawingSettingMagnetTypeThreeButtonsItemView : BaseRecyclerViewHolder<MagnetTypeThreeButtonsParameterViewModel>
    {
        private ImageView WeakMagnetImageView => FindViewById<ImageView>(Resource.Id.DrawingParametersMagnetTypeThreeButtonsViewHolder_weak_magnet_image_view);

        private ImageView StrongMagnetImageView => FindViewById<ImageView>(Resource.Id.DrawingParametersMagnetTypeThreeButtonsViewHolder_strong_magnet_image_view);

        private ImageView DisableMagnetImageView => FindViewById<ImageView>(Resource.Id.DrawingParametersMagnetTypeThreeButtonsViewHolder_disable_magnet_image_view);

        public DrawingSettingMagnetTypeThreeButtonsItemView(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<MagnetTypeThreeButtonsParameterViewModel>, MagnetTypeThreeButtonsParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The click and Selected bindings come in pairs, one pair per button, and all three
            // Selected bindings watch the same CurrentMagnetType.
            bindingSet
                .BindClick(WeakMagnetImageView, vm => vm.SelectWeakMagnetCommand)
                .BindOneWay(WeakMagnetImageView, (v, value) => v.Selected = value == MagnetType.Weak, vm => vm.CurrentMagnetType)
                .BindClick(StrongMagnetImageView, vm => vm.SelectStrongMagnetCommand)
                .BindOneWay(StrongMagnetImageView, (v, value) => v.Selected = value == MagnetType.Strong, vm => vm.CurrentMagnetType)
                .BindClick(DisableMagnetImageView, vm => vm.SelectDisabledMagnetCommand)
                .BindOneWay(DisableMagnetImageView, (v, value) => v.Selected = value == MagnetType.Disabled, vm => vm.CurrentMagnetType);
        }
    }
}
