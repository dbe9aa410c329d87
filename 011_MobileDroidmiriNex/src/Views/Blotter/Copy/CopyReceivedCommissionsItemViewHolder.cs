/*
 * Binds one received-commission blotter row in a recycler list to its view model. OnUpdatePreview
 * writes only the title and time straight into their views. CreateBindings attaches every value
 * view, the strategy button's command and three environment-driven visuals to view-model
 * properties. Localize fills the fixed captions from MobileStrings. Child views are exposed as
 * expression-bodied properties, so each read performs a fresh FindViewById lookup by integer id.
 */
using System;
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Common.Domain.Account;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Blotter.Converters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Items.Copy;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Binding.Converters;
using Core.Binding.Core;
using Mobile.Droid.miriNex.CoreBinding.Binding;

namespace Mobile.Droid.miriNex.Views.Blotter.Copy
{
    public class CopyReceivedCommissionsItemViewHolder : RecyclerViewHolderWithViewStub<ICopyReceivedCommissionsBlotterItemViewModel>
    {
        /// <summary>
        /// Supplied to the base class through this override as a literal integer.
        /// </summary>
        protected override int ViewStubResourceId { get; } = 2131231158;

        public CopyReceivedCommissionsItemViewHolder(View view, IMvxAndroidBindingContext context)
            : base(view, context)
        {
        }

        /// <summary>
        /// Plain assignments with no binding, so TimeViewModel must be non-null here because its
        /// Value is read directly.
        /// </summary>
        protected override void OnUpdatePreview(ICopyReceivedCommissionsBlotterItemViewModel viewModel)
        {
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }

        protected override void CreateBindings(BindingDescriptionSet<RecyclerViewHolderWithViewStub<ICopyReceivedCommissionsBlotterItemViewModel>, ICopyReceivedCommissionsBlotterItemViewModel> bindingSet)
        {
            // Keeps whatever the base class binds, then the chain below adds this row's own
            // bindings.
            base.CreateBindings(bindingSet);

            // The time path passes through two properties, so it is held as a typed expression and
            // passed to the second BindText below.
            Expression<Func<ICopyReceivedCommissionsBlotterItemViewModel, string>> expression = vm => vm.TimeViewModel.Value;

            // Each call returns the set, so the bindings chain. The total-fee view shows
            // ReceivedAmount, not a sum of the three fee values. EnvironmentType drives three
            // views through converters: wallet image id, account background and icon tint. The
            // tint converter is given IconView itself, and the image converter is cast to
            // ValueConverter<EnvironmentType, int> before being passed.
            bindingSet.BindText(TitleTextView, vm => vm.Title)
                .BindText(TimeTextView, expression)
                .BindText(AccountTextView, vm => vm.Account)
                .BindText(DescriptionTextView, vm => vm.Description)
                .BindText(CurrentBalanceValueTextView, vm => vm.CurrentBalance)
                .BindText(ManagementFeeValueTextView, vm => vm.ManagementFee)
                .BindText(PerformanceFeeValueTextView, vm => vm.PerformanceFee)
                .BindText(VolumeFeeValueTextView, vm => vm.VolumeFee)
                .BindText(TotalFeeValueTextView, vm => vm.ReceivedAmount)
                .BindText(TransactionIdValueTextView, vm => vm.TransactionId)
                .BindClickAndEnability(NavigateToStrategyButton, vm => vm.NavigateToStrategyCommand)
                .BindImageResourceFromId(WalletImageView, vm => vm.EnvironmentType, (ValueConverter<EnvironmentType, int>)EnvironmentTypeToBlotterDepositImageIdConverter.Instance)
                .BindBackgroundResourceId(AccountTextView, vm => vm.EnvironmentType, EnvironmentTypeToAccountBackgroundIdConverter.Instance)
                .BindImageTintFromColor(IconView, vm => vm.EnvironmentType, new EnvironmentTypeToIconColorConverter(IconView));
        }

        protected override void Localize()
        {
            // Base captions first, then this row's labels; value views are left to the bindings.
            // The volume-fee caption uses the short string.
            base.Localize();
            CurrentBalanceTextView.Text = MobileStrings.CurrentBalance;
            ManagementFeeTextView.Text = MobileStrings.ManagementFee;
            PerformanceFeeTextView.Text = MobileStrings.PerformanceFee;
            VolumeFeeTextView.Text = MobileStrings.VolumeFeeShort;
            TotalFeeTextView.Text = MobileStrings.TotalFee;
            TransactionIdTextView.Text = MobileStrings.TransactionID;
            NavigateToStrategyButton.Text = MobileStrings.GoToStrategy;
        }

        /// <summary>
        /// Not cached: every access repeats the lookup, including each use inside CreateBindings
        /// and Localize.
        /// </summary>
        private ImageView IconView => FindViewById<ImageView>(2131231155);

        private TextView TitleTextView => FindViewById<TextView>(2131231157);

        private TextView TimeTextView => FindViewById<TextView>(2131231156);

        private TextView AccountTextView => FindViewById<TextView>(2131231154);

        private TextView DescriptionTextView => FindViewById<TextView>(2131231161);

        private TextView CurrentBalanceTextView => FindViewById<TextView>(2131231159);

        private TextView CurrentBalanceValueTextView => FindViewById<TextView>(2131231160);

        private TextView ManagementFeeTextView => FindViewById<TextView>(2131231162);

        private TextView ManagementFeeValueTextView => FindViewById<TextView>(2131231163);

        private TextView PerformanceFeeTextView => FindViewById<TextView>(2131231165);

        private TextView PerformanceFeeValueTextView => FindViewById<TextView>(2131231166);

        private TextView VolumeFeeTextView => FindViewById<TextView>(2131231171);

        private TextView VolumeFeeValueTextView => FindViewById<TextView>(2131231172);

        private TextView TotalFeeTextView => FindViewById<TextView>(2131231167);

        private TextView TotalFeeValueTextView => FindViewById<TextView>(2131231168);

        private TextView TransactionIdTextView => FindViewById<TextView>(2131231169);

        private TextView TransactionIdValueTextView => FindViewById<TextView>(2131231170);

        /// <summary>
        /// Gets its image from the resource id produced by the environment converter.
        /// </summary>
        private ImageView WalletImageView => FindViewById<ImageView>(2131231173);

        /// <summary>
        /// Click and enabled state both come from NavigateToStrategyCommand; the caption is set in
        /// Localize.
        /// </summary>
        private Button NavigateToStrategyButton => FindViewById<Button>(2131231164);
    }
}
