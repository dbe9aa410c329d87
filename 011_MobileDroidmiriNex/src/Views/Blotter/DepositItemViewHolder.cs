/*
 * Drives a blotter row for a deposit whose detail layout sits in a ViewStub, built on
 * RecyclerViewHolderWithViewStub. CreateBindings links balance, transaction id, note, description,
 * time, title and account text to their TextViews, passing the long transaction id and the note
 * through converters. One EnvironmentType value drives three visuals: the wallet image, the
 * account label background and the icon tint. Localize sets the fixed captions, and
 * OnUpdatePreview does nothing for this row type.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.Blotter.Items.Deposit;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    public class DepositItemViewHolder : RecyclerViewHolderWithViewStub<IDepositItemViewModel>
    {
        /// <summary>
        /// Resource id of the stub that this holder hands to the RecyclerViewHolderWithViewStub
        /// base as the row's content.
        /// </summary>
        protected override int ViewStubResourceId { get; } = Resource.Id.vsDepositContent;

        public DepositItemViewHolder(View view, IMvxAndroidBindingContext context)
            : base(view, context)
        {
        }

        /// <summary>
        /// Left empty, so a preview pass writes no view-model values into this row.
        /// </summary>
        protected override void OnUpdatePreview(IDepositItemViewModel viewModel)
        {
        }

        /// <summary>
        /// Unlike the BaseRecyclerViewHolder rows, this override receives no View, and the base
        /// bindings are added before the deposit-specific ones.
        /// </summary>
        protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<RecyclerViewHolderWithViewStub<IDepositItemViewModel>, IDepositItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindText(BalanceValueTextView, vm => vm.Balance)
                .BindText(TransactionIdValueTextView, vm => vm.TransactionId, LongToStringConverter.Instance)
                .BindText(NoteValueTextView, vm => vm.Note, NullOrEmptyStringToDashStringConverter.Instance)
                .BindText(DescriptionTextView, vm => vm.Description)
                .BindText(TimeTextView, vm => vm.TimeViewModel.Value)
                .BindText(TitleTextView, vm => vm.Title)
                .BindText(AccountTextView, vm => vm.Account)
                .BindImageResourceFromId(WalletImageView, vm => vm.EnvironmentType, Converters.EnvironmentTypeToBlotterDepositImageIdConverter.Instance)
                .BindBackgroundResourceId(AccountTextView, vm => vm.EnvironmentType, Converters.EnvironmentTypeToAccountBackgroundIdConverter.Instance)
                .BindImageTintFromColor(IconView, vm => vm.EnvironmentType, new Converters.EnvironmentTypeToIconColorConverter(IconView));
        }

        protected override void Localize()
        {
            base.Localize();

            // These three are caption labels; their matching value TextViews are filled by the
            // bindings above.
            TransactionIdTextView.Text = Mobile.LocalizedStrings.MobileStrings.TransactionID;
            BalanceTitleTextView.Text = Mobile.LocalizedStrings.MobileStrings.CurrentBalance;
            NoteTextView.Text = Mobile.LocalizedStrings.MobileStrings.Note;
        }

        #region Properties
        /// <summary>
        /// Each property calls FindViewById on every access rather than caching the view.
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
        #endregion
    }
}
