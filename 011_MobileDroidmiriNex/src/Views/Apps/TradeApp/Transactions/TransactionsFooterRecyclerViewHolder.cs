/*
 * Footer row of the transactions list, bound to the whole ITransactionsTabViewModel rather than to
 * one transaction. It shows deposit and withdrawal values as bound text. The two titles above
 * those values are plain localized strings, so only the values change with the view model.
 */
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Transactions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Transactions
{
	public class TransactionsFooterRecyclerViewHolder : BaseRecyclerViewHolder<ITransactionsTabViewModel>
	{
		public TransactionsFooterRecyclerViewHolder(global::Android.Views.View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
		}

		#region BaseRecyclerViewHolder

		protected override void CreateBindings(global::Android.Views.View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<ITransactionsTabViewModel>, ITransactionsTabViewModel> bindingSet)
		{
			// The base bindings are kept, and the two value fields are then added to the same
			// binding set.
			base.CreateBindings(view, bindingSet);

			// DepositText and WithdrawalText arrive already formatted, so no converter is used.
			bindingSet
				.BindText(DepositTextView, vm => vm.DepositText)
				.BindText(WithdrawalTextView, vm => vm.WithdrawalText);
		}

		protected override void Localize(global::Android.Views.View view)
		{
			base.Localize(view);

			// The titles are static nouns set once during localization. The amounts beneath them
			// are bound.
			DepositTitleTextView.Text = LocalizedStrings.MobileStrings.DepositAsNoun;
			WithdrawalTitleTextView.Text = LocalizedStrings.MobileStrings.WithdrawalAsNoun;
		}

		#endregion

		#region UI Element

		/// <summary>
		/// Each element is resolved by FindViewById on every access. The ids must exist in the
		/// footer layout for the bindings and the caption assignments to find their views.
		/// </summary>
		private global::Android.Widget.TextView DepositTitleTextView => FindViewById<global::Android.Widget.TextView>(Resource.Id.transactions_footer_deposit_title);

		private global::Android.Widget.TextView DepositTextView => FindViewById<global::Android.Widget.TextView>(Resource.Id.transactions_footer_deposit);

		private global::Android.Widget.TextView WithdrawalTextView => FindViewById<global::Android.Widget.TextView>(Resource.Id.transactions_footer_withdrawal);

		private global::Android.Widget.TextView WithdrawalTitleTextView => FindViewById<global::Android.Widget.TextView>(Resource.Id.transactions_footer_withdrawal_title);

		#endregion
    }
}
