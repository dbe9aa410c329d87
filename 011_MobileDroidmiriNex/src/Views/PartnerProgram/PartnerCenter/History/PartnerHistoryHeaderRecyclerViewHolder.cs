/*
 * Builds the header row for the partner history list. Localize fills four fixed column titles from
 * the localized string table, while CreateBindings binds only the date column title, which comes
 * from the IPartnerHistoryTabViewModel given to the header instead of from a row item.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.History;
using static Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.History
{
    public class PartnerHistoryHeaderRecyclerViewHolder : BaseRecyclerViewHolder<IPartnerHistoryTabViewModel>
    {
        public PartnerHistoryHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void Localize(View view)
        {
            // Base localization runs first, and then the account, volume, reward and asset column
            // titles are set once from the localized strings.
            base.Localize(view);

            view.FindViewById<TextView>(Resource.Id.AccountTextView).Text = Mobile.LocalizedStrings.MobileStrings.Account;
            view.FindViewById<TextView>(Resource.Id.VolumeTextView).Text = Volume;
            view.FindViewById<TextView>(Resource.Id.RewardTextView).Text = PartnerHistoryHeaderRecyclerViewHolder_RewardHeader;
            view.FindViewById<TextView>(Resource.Id.AssetTextView).Text = PartnerHistoryHeaderRecyclerViewHolder_AssetHeader;
        }

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<IPartnerHistoryTabViewModel>, IPartnerHistoryTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The date title is bound rather than set once, so it follows
            // DealExecutionTimeColumnHeader whenever that property changes.
            var dateTextView = view.FindViewById<TextView>(Resource.Id.DateTextView);
            bindingSet.BindText(dateTextView, model => model.DealExecutionTimeColumnHeader);
        }
    }
}
