/*
 * Header row of the transactions list with no view model of its own. It only writes localized
 * date, type and amount captions into three column header views.
 */
using Mobile.Droid.miriNex.CoreBinding.Binding;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Transactions
{
	public class TransactionsHeaderRecyclerViewHolder : BaseRecyclerViewHolder
	{
		public TransactionsHeaderRecyclerViewHolder(global::Android.Views.View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
		}

		#region BaseRecyclerViewHolder

		protected override void Localize(global::Android.Views.View view)
		{
			base.Localize(view);

			// The captions are plain assignments after the base localization. The header row has
			// no bindings, so it never changes after this.
			ColumnHeaderDate.Text = LocalizedStrings.MobileStrings.Date;
			ColumnHeaderType.Text = LocalizedStrings.MobileStrings.Type;
			ColumnHeaderAmount.Text = LocalizedStrings.MobileStrings.Amount;
		}

		#endregion

		#region UI Element

		private global::Android.Widget.TextView ColumnHeaderDate => FindViewById<global::Android.Widget.TextView>(Resource.Id.transactions_header_date);

		private global::Android.Widget.TextView ColumnHeaderType => FindViewById<global::Android.Widget.TextView>(Resource.Id.transactions_header_type);

		private global::Android.Widget.TextView ColumnHeaderAmount => FindViewById<global::Android.Widget.TextView>(Resource.Id.transactions_header_amount);

		#endregion
	}
}
