/*
 * Row of the transactions list, bound to a single TransactionViewModel. It shows the date, the
 * type, the amount and an optional external note. The date and the type are converted for display
 * here, the amount arrives as ready text, and the note view appears only when a note exists.
 */
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Transactions;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Localization;
using Mobile.Droid.miriNex.Converters;
using Common.Domain.Application;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Transactions
{
	public class TransactionsRecyclerViewHolder : BaseRecyclerViewHolder<TransactionViewModel>
	{
		public TransactionsRecyclerViewHolder(global::Android.Views.View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
		}

		#region BaseHolder

		protected override void CreateBindings(global::Android.Views.View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<TransactionViewModel>, TransactionViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			bindingSet
				.BindText(DateTextView, vm => vm.Date.Value, StringFormatConverter.Instance, "{0:HH:mm dd.MM.yyyy}")
				.BindText(TypeTextView, vm => vm.Type, TransactionTypeToStringConverter.Instance)
				.BindVisibility(ExternalNoteTextView, vm => vm.ExternalNote, NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance)
				.BindText(ExternalNoteTextView, vm => vm.ExternalNote)
				.BindText(AmountTextView, vm => vm.AmountText);			
		}
		#endregion

		#region UI Elements

		private global::Android.Widget.TextView DateTextView => FindViewById<global::Android.Widget.TextView>(Resource.Id.date_tv);

		private global::Android.Widget.TextView TypeTextView => FindViewById<global::Android.Widget.TextView>(Resource.Id.type_tv);

		private global::Android.Widget.TextView AmountTextView => FindViewById<global::Android.Widget.TextView>(Resource.Id.amount_tv);

		private global::Android.Widget.TextView ExternalNoteTextView => FindViewById<global::Android.Widget.TextView>(Resource.Id.external_note_tv);

		#endregion
	}
}
