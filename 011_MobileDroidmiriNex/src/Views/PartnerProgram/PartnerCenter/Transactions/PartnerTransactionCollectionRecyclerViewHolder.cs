/*
 * Row of the partner transaction list. It binds one transaction's id, date, type, amount and note
 * to the row's text views. The id column is optional to match the header row, and the other fields
 * are formatted through converters or taken as ready-made strings.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.TradeWatch.Transactions;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Transactions
{
    public class PartnerTransactionCollectionRecyclerViewHolder : BaseRecyclerViewHolder<ITransactionViewModel>
    {
        public PartnerTransactionCollectionRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context, int? backgroundColorId = null)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<ITransactionViewModel>, ITransactionViewModel> bindingSet)
        {
            // Bound only when the layout has an ID column, matching the header's optional caption.
            var idTextView = view.FindViewById<TextView>(2131234047);
            if (idTextView != null)
            {
                bindingSet.BindText(idTextView, vm => vm.TransactionId, LongToStringConverter.Instance);
            }

            var dateTextView = view.FindViewById<TextView>(2131234046);
            var typeTextView = view.FindViewById<TextView>(2131234049);
            var amountTextView = view.FindViewById<TextView>(2131234045);
            var noteTextView = view.FindViewById<TextView>(2131234048);
            // "dd/MM/yy" gives the day and month as two digits and the year's last two digits,
            // joined by the current culture's date separator. The type is turned into text by
            // ObjectToStringConverter, and the amount is taken as a ready-made string.
            bindingSet.BindText(dateTextView, vm => vm.ChangeBalanceDateTime, StringFormatConverter.Instance, "{0:dd/MM/yy}")
                .BindText(typeTextView, vm => vm.TransactionType, ObjectToStringConverter.Instance)
                .BindText(amountTextView, vm => vm.AmountString)
                .BindText(noteTextView, vm => vm.Note);
        }
    }
}
