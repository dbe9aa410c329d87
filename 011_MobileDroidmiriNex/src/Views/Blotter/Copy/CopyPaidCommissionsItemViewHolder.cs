/*
 * Renders one paid-commission entry of the copy blotter in a list row whose layout is reached
 * through a view stub. OnUpdatePreview writes the title and time straight from the given view
 * model, CreateBindings ties the remaining text, button, image and colour views to that view
 * model's properties, and Localize fills the fixed label captions. Every view property calls
 * FindViewById on each access.
 */
using Android.Widget;
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Blotter.Converters;
using Mobile.ViewModels.Apps.Blotter.Items.Copy;

namespace Mobile.Droid.miriNex.Views.Blotter.Copy
{
    public partial class CopyPaidCommissionsItemViewHolder : RecyclerViewHolderWithViewStub<ICopyPaidCommissionsBlotterItemViewModel>
    {
        protected override int ViewStubResourceId { get; } = 2131231140;


        public CopyPaidCommissionsItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        protected override void OnUpdatePreview(ICopyPaidCommissionsBlotterItemViewModel viewModel)
        {
            TitleTextView.Text = viewModel.Title;
            // A null TimeViewModel here throws a NullReferenceException.
            TimeTextView.Text = viewModel.TimeViewModel.Value;

        }

        protected override void CreateBindings(BindingDescriptionSet<RecyclerViewHolderWithViewStub<ICopyPaidCommissionsBlotterItemViewModel>, ICopyPaidCommissionsBlotterItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // EnvironmentType drives three converters: the wallet image, the account background
            // and the icon tint. The tint converter is created new on each call and is given
            // IconView, while the other two use shared instances. The total-fee row shows
            // PaidAmount, and ShowDetailsButton gets its click and enabled state from the command
            // but its text from ShowDetailsText.
            bindingSet
                .BindText(TitleTextView, vm => vm.Title)
                .BindText(TimeTextView, vm => vm.TimeViewModel.Value)
                .BindText(AccountTextView, vm => vm.Account)
                .BindText(DescriptionTextView, vm => vm.Description)
                .BindText(CurrentBalanceValueTextView, vm => vm.CurrentBalance)
                .BindText(ManagementFeeValueTextView, vm => vm.ManagementFee)
                .BindText(PerformanceFeeValueTextView, vm => vm.PerformanceFee)
                .BindText(TotalFeeValueTextView, vm => vm.PaidAmount)
                .BindText(TransactionIdsValueTextView, vm => vm.TransactionIds)
                .BindClickAndEnability(ShowDetailsButton, vm => vm.NavigateToInvestmentCommand)
                .BindImageResourceFromId(WalletImageView, vm => vm.EnvironmentType, EnvironmentTypeToBlotterWithdrawalImageIdConverter.Instance)
                .BindBackgroundResourceId(AccountTextView, vm => vm.EnvironmentType, EnvironmentTypeToAccountBackgroundIdConverter.Instance, null)
                .BindImageTintFromColor(IconView, vm => vm.EnvironmentType, new EnvironmentTypeToIconColorConverter(IconView))
                .BindText(ShowDetailsButton, vm => vm.ShowDetailsText);
        }

        /// <summary>
        /// Captions are assigned once from LocalizedStrings rather than bound, so they change only
        /// when Localize runs again.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();
            CurrentBalanceTextView.Text = LocalizedStrings.MobileStrings.CurrentBalance;
            ManagementFeeTextView.Text = LocalizedStrings.MobileStrings.ManagementFee;
            PerformanceFeeTextView.Text = LocalizedStrings.MobileStrings.PerformanceFee;
            TotalFeeTextView.Text = LocalizedStrings.MobileStrings.TotalFee;
            TransactionIdsTextView.Text = LocalizedStrings.MobileStrings.TransactionIDs;
        }
    }
}
