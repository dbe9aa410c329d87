/*
 * Shows one trader rank row. It binds the rank name and commission text and shows a selection
 * image only for the rank whose IsSelected is true.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Refer
{
    public class RanksCollectionItemRecyclerViewHolder : BaseRecyclerViewHolder<ITraderRankViewModel>
    {
        /// <summary>
        /// backgroundColorId is accepted here but does not reach the base constructor.
        /// </summary>
        public RanksCollectionItemRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context, int? backgroundColorId = null) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<ITraderRankViewModel>, ITraderRankViewModel> bindingSet)
        {
            var nameTextView = view.FindViewById<TextView>(Resource.Id.RankNameTextView);
            bindingSet.BindText(nameTextView, vm => vm.Name);

            var commissionTextView = view.FindViewById<TextView>(Resource.Id.RankCommissionTextView);
            // Commission is bound directly as text with no converter, unlike the decimal volume in
            // the group volume rows.
            bindingSet.BindText(commissionTextView, vm => vm.Commission);

            var selectedImageView = view.FindViewById<ImageView>(Resource.Id.RankSelectedImageView);
            // IsSelected goes through TrueToVisibleFalseToInvisibleConverter, so the image's
            // visibility changes for each row as the selected rank changes.
            bindingSet.BindVisibility(selectedImageView, vm => vm.IsSelected, TrueToVisibleFalseToInvisibleConverter.Instance);
        }
    }
}
