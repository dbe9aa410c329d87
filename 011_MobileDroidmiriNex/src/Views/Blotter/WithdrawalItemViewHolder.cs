/*
 * Row holder for a withdrawal entry, built on the deposit view model interface and the deposit
 * content stub. Every value is set in CreateBindings: balance, transaction id, note, description,
 * time, title and account texts, plus the wallet image, the account background and the icon tint,
 * all chosen by EnvironmentType. OnUpdatePreview does nothing, so this row shows view-model data
 * only through its bindings. Localize sets the three fixed captions.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.Blotter.Items.Deposit;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    /// <summary>Row for a withdrawal: the deposit card's views, with the withdrawal's wallet picture.</summary>
    public class WithdrawalItemViewHolder : RecyclerViewHolderWithViewStub<IDepositItemViewModel>
    {
        /// <summary>
        /// Uses the same stub as deposit rows, so the views found below must exist in that layout.
        /// </summary>
        protected override int ViewStubResourceId { get; } = Resource.Id.vsDepositContent;

        public WithdrawalItemViewHolder(View view, IMvxAndroidBindingContext context)
            : base(view, context)
        {
        }

        /// <summary>
        /// Left empty; the preview step writes nothing for this row.
        /// </summary>
        protected override void OnUpdatePreview(IDepositItemViewModel viewModel)
        {
        }

        protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<RecyclerViewHolderWithViewStub<IDepositItemViewModel>, IDepositItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Each Bind call returns the set, so the whole chain adds its bindings to one binding
            // set in order.
            bindingSet.BindText(BalanceValueTextView, vm => vm.Balance)
                .BindText(TransactionIdValueTextView, vm => vm.TransactionId, LongToStringConverter.Instance)
                .BindText(NoteValueTextView, vm => vm.Note, NullOrEmptyStringToDashStringConverter.Instance)
                .BindText(DescriptionTextView, vm => vm.Description)
                .BindText(TimeTextView, vm => vm.TimeViewModel.Value)
                .BindText(TitleTextView, vm => vm.Title)
                .BindText(AccountTextView, vm => vm.Account)
                .BindImageResourceFromId(WalletImageView, vm => vm.EnvironmentType, Converters.EnvironmentTypeToBlotterWithdrawalImageIdConverter.Instance)
                .BindBackgroundResourceId(AccountTextView, vm => vm.EnvironmentType, Converters.EnvironmentTypeToAccountBackgroundIdConverter.Instance)
                .BindImageTintFromColor(IconView, vm => vm.EnvironmentType, new Converters.EnvironmentTypeToIconColorConverter(IconView));
        }

        /// <summary>
        /// Captions only; the matching values are bound in CreateBindings.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();
            TransactionIdTextView.Text = Mobile.LocalizedStrings.MobileStrings.TransactionID;
            BalanceTitleTextView.Text = Mobile.LocalizedStrings.MobileStrings.CurrentBalance;
            NoteTextView.Text = Mobile.LocalizedStrings.MobileStrings.Note;
        }

        /// <summary>
        /// Like the other properties here, this one looks its view up again on every access.
        /// </summary>
        private TextView BalanceValueTextView => FindViewById<TextView>(Resource.Id.tvBalanceValue);
        private TextView TransactionIdTextView => FindViewById<TextView>(Resource.Id.tvTransactionId);
        private TextView TransactionIdValueTextView => FindViewById<TextView>(Resource.Id.tvTransactionIdValue);
        private TextView BalanceTitleTextView => FindViewById<TextView>(Resource.Id.tvBalanceTitle);
        private TextView NoteTextView => FindViewById<TextView>(Resource.Id.tvNote);
        private TextView NoteValueTextView => FindViewById<TextView>(Resource.Id.tvNoteValue);
        private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.tvDescription);
        private TextView TimeTextView => FindViewById<TextView>(Resource.Id.tvTime);
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.tvTitle);
        private TextView AccountTextView => FindViewById<TextView>(Resource.Id.tvAccount);
        private ImageView WalletImageView => FindViewById<ImageView>(Resource.Id.ivWallet);
        private ImageView IconView => FindViewById<ImageView>(Resource.Id.ivIcon);
    }
}
