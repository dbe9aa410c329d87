/*
 * Binds one row of the period selector list to its item view model. The row text shows the period
 * and applies it when tapped. The row container's Selected state follows IsSelected. The star
 * image and the tap area around it show and toggle the favourite flag.
 */
using System.Linq.Expressions;
using Android.Views;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Settings.Period;
using Core.Binding.BindingContext;
using AndroidX.ConstraintLayout.Widget;
using OldRC = Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Android.Widget;
using Core.Binding.Bindings;

namespace Mobile.Droid.miriNex.Views.Chart.Settings.Period
{
    public sealed class PeriodSelectorRecyclerViewHolder : BaseRecyclerViewHolder<IPeriodSelectorItemViewModel>
    {
        public PeriodSelectorRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IPeriodSelectorItemViewModel>, IPeriodSelectorItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The star image shows favourites_icon when IsFavorite is true and ic_favorites_empty
            // when false; the toggle is bound to the surrounding star area rather than the image
            // itself.
            bindingSet.BindText(TextView, vm => vm.Text)
                .BindProperty(ConstraintLayout, v => v.Selected, vm => vm.IsSelected)
                .BindDrawableId(StarImage, vm => vm.IsFavorite, value => value ? Resource.Drawable.favourites_icon : Resource.Drawable.ic_favorites_empty)
                .BindClick(FavoriteClickableArea, vm => vm.ToggleIsFavoriteCommand)
                .BindClick(TextView, vm => vm.ApplyCommand);
        }

        /// <summary>
        /// Each of these properties calls FindViewById on every access; nothing is cached.
        /// </summary>
        private ConstraintLayout ConstraintLayout => FindViewById<ConstraintLayout>(Resource.Id.constraint_layout);

        private TextView TextView => FindViewById<TextView>(Resource.Id.text_view);

        private ImageView StarImage => FindViewById<ImageView>(Resource.Id.image_star_left);

        private View FavoriteClickableArea => FindViewById<View>(Resource.Id.view_image_star_area);
    }
}
