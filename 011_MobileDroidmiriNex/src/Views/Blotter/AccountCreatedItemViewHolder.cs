/*
 * Drives one blotter list row announcing a newly created account, taking its data from an
 * IAccountCreatedItemViewModel. CreateBindings sends the title, time, deposit currency, leverage
 * and account type text to their TextViews, and uses IsLive to pick the icon and illustration
 * drawables. Localize fills the fixed caption labels from localized strings. Both overrides call
 * the base method before adding their own work.
 */
using System;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.Blotter.Items.AccountCreated;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    public class AccountCreatedItemViewHolder : BaseRecyclerViewHolder<IAccountCreatedItemViewModel>
    {
        public AccountCreatedItemViewHolder(View view, IMvxAndroidBindingContext context)
            : base(view, context)
        {
        }

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<IAccountCreatedItemViewModel>, IAccountCreatedItemViewModel> bindingSet)
        {
            // The base bindings go in first, and this row's bindings are chained onto the same set
            // after them.
            base.CreateBindings(view, bindingSet);

            // Each BindText returns the set, so the whole chain adds to one binding set; the time
            // text is read through the nested TimeViewModel.Value.
            bindingSet.BindText(TitleTextView, vm => vm.Title)
                .BindText(TimeTextView, vm => vm.TimeViewModel.Value)
                .BindText(DepositCurrencyValueTextView, vm => vm.DepositCurrency)
                .BindText(LeverageValueTextView, vm => vm.Leverage)
                .BindText(AccountTypeValueTextView, vm => vm.AccountTypeString);
            // The first drawable of each pair is used for live accounts, the second for demo.
            bindingSet.BindDrawableId(IconImageView, model => model.IsLive, isLive => isLive ? Resource.Drawable.blotter_account_created_live_icon : Resource.Drawable.blotter_account_created_demo_icon);
            // The same IsLive value also picks the larger illustration: for example, IsLive false
            // gives blotter_account_created_demo, and true gives blotter_account_created_live.
            bindingSet.BindDrawableId(AccountCreatedImageView, model => model.IsLive, isLive => isLive ? Resource.Drawable.blotter_account_created_live : Resource.Drawable.blotter_account_created_demo);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // Captions are plain localized strings and are not bound, so they are assigned once
            // here while the value TextViews beside them come from the bindings.
            DepositCurrencyTitleTextView.Text = Mobile.LocalizedStrings.MobileStrings.Currency;
            LeverageTitleTextView.Text = Mobile.LocalizedStrings.MobileStrings.Leverage;
            AccountTypeTitleTextView.Text = Mobile.LocalizedStrings.MobileStrings.Type;
        }

        #region Properties
        /// <summary>
        /// Each of these properties calls FindViewById on every access instead of keeping the view
        /// in a field.
        /// </summary>
        private ImageView IconImageView => FindViewById<ImageView>(Resource.Id.ivIcon);

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.tvTitle);

        private TextView TimeTextView => FindViewById<TextView>(Resource.Id.tvTime);

        private ImageView AccountCreatedImageView => FindViewById<ImageView>(Resource.Id.ivAccountCreated);

        private TextView DepositCurrencyTitleTextView => FindViewById<TextView>(Resource.Id.tvDepositCurrencyTitle);

        private TextView DepositCurrencyValueTextView => FindViewById<TextView>(Resource.Id.tvDepositCurrencyValue);

        private TextView LeverageTitleTextView => FindViewById<TextView>(Resource.Id.tvLeverageTitle);

        private TextView LeverageValueTextView => FindViewById<TextView>(Resource.Id.tvLeverageValue);

        private TextView AccountTypeTitleTextView => FindViewById<TextView>(Resource.Id.tvAccountTypeTitle);

        private TextView AccountTypeValueTextView => FindViewById<TextView>(Resource.Id.tvAccountTypeValue);
        #endregion
    }
}
